using Elravan.Gui;
using Elravan.Server;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;

namespace Evtedor.Server
{
    /// <summary>
    /// The common handler of all requests (HttpRequest.SetCommonHandler): when the server no
    /// longer knows the session (the player signed in elsewhere), it tells the player and reloads
    /// the game. Other failures are left to each request's own handlers.
    /// </summary>
    public class ServerDialogHandler : IHttpRequestHandler
    {
        private readonly GuiManager _guiManager;

        public ServerDialogHandler(GuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public void OnRequestError(HttpRequest request)
        {
            if (request.ServerError != ServerError.SessionExpired)
            {
                return;
            }
            SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            dialog.InitOkDialog("session_expired_title", "session_expired_body", "ok_button");
            dialog.OnOkCallback += () => GameStateManager.ReloadApp("Session expired");
        }
    }
}
