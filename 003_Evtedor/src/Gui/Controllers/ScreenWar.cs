namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over the clan war map: the way back to the carrier.
    /// </summary>
    public class ScreenWar : GuiController
    {
        public void Init()
        {
        }

        public void OnBackClicked()
        {
            GameStateManager.GoToOurCarrier();
        }
    }
}
