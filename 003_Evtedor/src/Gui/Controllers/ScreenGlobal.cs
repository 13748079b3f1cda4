using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the global map: the menu of the player's squads in training.
    /// </summary>
    public class ScreenGlobal : GuiController
    {
        [SerializeField]
        private TrainSquadsMenu _unitsMenu = null;

        public void Init()
        {
            _unitsMenu.SetEnvironment(_dataCenter, _logic, _guiManager);
            UpdateUnitsMenu();
        }

        public void UpdateUnitsMenu()
        {
            _unitsMenu.TrySetUnitsMenuVisible(true);
        }
    }
}
