/*
 * Progress bar that starts ticking from a total time and an already elapsed time, both long.
 */
using Evtedor.Gui.Data;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public interface ITimeProgressBar
    {
        void StartTick(long totalTime, long elapsed);
    }
}
