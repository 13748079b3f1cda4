using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the clan war map: the war's stage, and the way back to the carrier.
    /// </summary>
    public class ScreenWar : GuiController
    {
        [SerializeField]
        private Text _stageText = null;

        public void Init()
        {
            var war = _logic.Clan.war;
            _stageText.text = war != null ? Locale.TryGet("clan_war_stage_" + war.stage) : string.Empty;
        }

        public void OnBackClicked()
        {
            GameStateManager.GoToOurCarrier();
        }
    }
}
