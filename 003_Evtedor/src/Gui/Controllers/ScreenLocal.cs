using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the player's own base: the menu of the squads in training, shown while a
    /// training ground is selected.
    /// </summary>
    public class ScreenLocal : GuiController
    {
        [SerializeField]
        private TrainSquadsMenu _unitsMenu = null;

        public void Init()
        {
            _unitsMenu.SetEnvironment(_dataCenter, _logic, _guiManager);
            TrySetUnitsMenuVisible(false);
        }

        public void TrySetUnitsMenuVisible(bool visible)
        {
            _unitsMenu.TrySetUnitsMenuVisible(visible);
        }
    }
}
