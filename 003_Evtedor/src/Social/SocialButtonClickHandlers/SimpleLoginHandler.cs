using Evtedor.Gui;
using Elravan.Social;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    /// <summary>
    /// A social button that logs in to its platform, or offers to log out when logged in.
    /// </summary>
    public class SimpleLoginHandler : ISocialButtonClickHandler
    {
        private readonly GuiManager _guiManager;
        private readonly SocialPlatform _platform;

        public SimpleLoginHandler(GuiManager guiManager, SocialPlatform platform)
        {
            _guiManager = guiManager;
            _platform = platform;
        }

        public void Handle()
        {
            LoginButtonHandler.Process(_platform, _guiManager);
        }

        public void Dispose()
        {
        }
    }
}
