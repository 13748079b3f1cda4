using Evtedor.Gui.Controllers.Clans;
using lanvetor.evtedor.clanData;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over a clan carrier; the clans button opens the info of the carrier's clan.
    /// </summary>
    public class ScreenCarrier : GuiController
    {
        private ClanDataBase _clanData;

        public void Init(ClanDataBase clanData)
        {
            _clanData = clanData;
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
