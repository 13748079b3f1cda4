/*
 * Loading task with a weight, progress and loading text, plus an error message and an error code.
 */
using UnityEngine;
using Elravan.Common;

namespace Evtedor.Initialization
{
    public interface ILoadingTask : ITask<ILoadingTask>
    {
        int Weight { get; }
        string ErrorMsg { get; }
        string ErrorCode { get; }

        float Progress { get; }
        string LoadingText { get; }
    }
}
