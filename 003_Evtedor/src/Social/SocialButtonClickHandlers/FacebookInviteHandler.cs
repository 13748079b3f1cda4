using System;
using Elravan.Social;
using Evtedor.Gui;
using Evtedor.SharedLogic;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    /// <summary>
    /// An invite button: when logged in to Facebook it sends the friends' invitations, else it
    /// offers the login. The invited action runs when the invitations went out.
    /// </summary>
    public class FacebookInviteHandler : ISocialButtonClickHandler
    {
        private readonly GuiManager _guiManager;
        private readonly Action _invited;

        public FacebookInviteHandler(ISharedLogic logic, GuiManager guiManager, Action invited = null)
        {
            _guiManager = guiManager;
            _invited = invited;
            SocialManager.Instance.FriendsInvited += OnFriendsInvited;
        }

        public void Handle()
        {
            if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                LoginButtonHandler.Process(SocialPlatform.Facebook, _guiManager);
                return;
            }
            SocialManager.Instance.InviteFriends(SocialPlatform.Facebook);
        }

        public void Dispose()
        {
            SocialManager.Instance.FriendsInvited -= OnFriendsInvited;
        }

        private void OnFriendsInvited(SocialPlatform platform, object data)
        {
            if (platform == SocialPlatform.Facebook && _invited != null)
            {
                _invited();
            }
        }
    }
}
