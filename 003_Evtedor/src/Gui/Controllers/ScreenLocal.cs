using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
using Elravan.Gui;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the player's own base: the menu of the squads in training, shown while a
    /// training ground is selected, the clans button, the market buttons, the market badge and the
    /// back button to the global map.
    /// </summary>
    public class ScreenLocal : GuiController
    {
        [SerializeField]
        private TrainSquadsMenu _unitsMenu = null;
        [SerializeField]
        private Counter _marketCounter = null;
        [SerializeField]
        private LocalScreenBackButton _backButton = null;

        public void Init()
        {
            _backButton.Init(BackButtonType.GlobalMap);
            _unitsMenu.SetEnvironment(_dataCenter, _logic, _guiManager);
            TrySetUnitsMenuVisible(false);
        }

        public void TrySetUnitsMenuVisible(bool visible)
        {
            _unitsMenu.TrySetUnitsMenuVisible(visible);
        }

        /// <summary>
        /// A clan member sees the info of the own clan; a player without a clan the window to
        /// create or find one.
        /// </summary>
        public void OpenClanButton()
        {
            if (_logic.Clan != null)
            {
                _guiManager.Show<ClanInfoDialog>(DisplayMode.Modal, true).Init(_logic.Clan);
            }
            else
            {
                _guiManager.Show<ClanDialog>(DisplayMode.Modal, true).Init(0, true, true);
            }
        }

        /// <summary>The market button opens the market of the type it names (a MarketType name).</summary>
        public void OpenMarket(string marketType)
        {
            _guiManager.Show<ScreenMarket>(DisplayMode.Hide).Init(marketType);
        }

        /// <summary>
        /// The badge counts the market items the main screen's market manager marks as new.
        /// </summary>
        public void UpdateMarketCounter()
        {
            var screen = _guiManager.TryGet<ScreenMain>();
            if (screen != null && screen.MarketManager != null)
            {
                _marketCounter.SetValue(screen.MarketManager.GetBadgeCount());
            }
        }
    }
}
