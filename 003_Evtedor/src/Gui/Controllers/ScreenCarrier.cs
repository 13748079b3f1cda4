using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
using Evtedor.Gui.Controllers.Clans;
using lanvetor.evtedor.clanData;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over a clan carrier; the clans button opens the info of the carrier's clan, the
    /// back button leads to the global map.
    /// </summary>
    public class ScreenCarrier : GuiController
    {
        [SerializeField]
        private LocalScreenBackButton _backButton = null;

        private ClanDataBase _clanData;

        public void Init(ClanDataBase clanData)
        {
            _clanData = clanData;
            _backButton.Init(BackButtonType.GlobalMap);
        }

        public void OnClansClicked()
        {
            if (_clanData != null)
            {
                _guiManager.Show<ClanInfoDialog>(Elravan.Gui.DisplayMode.Modal, true).Init(_clanData);
            }
        }
    }
}
