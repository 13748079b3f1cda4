using lanvetor.evtedor.clanData;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the clan war map: the way back to the carrier, where the player is taken
    /// when the war is gone.
    /// </summary>
    public class ScreenWar : GuiController
    {
        public void Init()
        {
            _logic.Clan.warChanged += OnWarChanged;
        }

        public override void Dispose()
        {
            base.Dispose();

            if (_logic.Clan != null)
            {
                _logic.Clan.warChanged -= OnWarChanged;
            }
        }

        public void OnBackClicked()
        {
            GameStateManager.GoToOurCarrier();
        }

        private void OnWarChanged(ClanWarData war)
        {
            if (_logic.Clan.war == null)
            {
                GameStateManager.GoToOurCarrier(null);
            }
        }
    }
}
