namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over a replay; its exit button leaves the replay for home.
    /// </summary>
    public class ScreenReplay : GuiController
    {
        public void OnExitClicked()
        {
            GameStateManager.ReturnHome();
        }
    }
}
