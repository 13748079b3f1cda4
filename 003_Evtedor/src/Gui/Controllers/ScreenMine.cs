using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over one of the player's mines; its back button leads to the global map.
    /// </summary>
    public class ScreenMine : GuiController
    {
        [SerializeField]
        private LocalScreenBackButton _backButton = null;

        public void Init()
        {
            _backButton.Init(BackButtonType.GlobalMap);
        }
    }
}
