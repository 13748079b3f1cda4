namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The share offer dialog; its layout carries the share button and its handler.
    /// </summary>
    public class ShareDialog : GuiController
    {
    }
}
