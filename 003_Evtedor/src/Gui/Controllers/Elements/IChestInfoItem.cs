/*
 * Chest info item, initialised from shared logic, a GUI manager and a def id; supports blackout.
 */
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    interface IChestInfoItem
    {
        void Init(SharedLogic.ISharedLogic sharedLogic, GuiManager guiManager, string defId);
        Transform Transform { get; }
        void Blackout(float blackout);
    }
}
