using System;
using Elravan.Social;

namespace Evtedor.Social.SocialButtonClickHandlers
{
    /// <summary>
    /// A share button: shares at once when logged in to Facebook, else asks for the login and
    /// shares once it is done. Without a login the other action (if any) runs instead.
    /// </summary>
    public class FacebookShareHandler : ISocialButtonClickHandler
    {
        private readonly Action _share;
        private readonly Action _notLoggedIn;
        private bool _waitingForLogin;

        public FacebookShareHandler(Action share, Action notLoggedIn = null)
        {
            _share = share;
            _notLoggedIn = notLoggedIn;
        }

        public void Handle()
        {
            if (SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook))
            {
                _share();
                return;
            }
            if (!_waitingForLogin)
            {
                _waitingForLogin = true;
                SocialManager.Instance.LoggedIn += OnLoggedIn;
            }
            SocialManager.Instance.Login(SocialPlatform.Facebook, true);
            if (!SocialManager.Instance.IsLoggedIn(SocialPlatform.Facebook) && _notLoggedIn != null)
            {
                _notLoggedIn();
            }
        }

        public void Dispose()
        {
            if (_waitingForLogin)
            {
                _waitingForLogin = false;
                SocialManager.Instance.LoggedIn -= OnLoggedIn;
            }
        }

        private void OnLoggedIn(SocialPlatform platform)
        {
            if (platform != SocialPlatform.Facebook)
            {
                return;
            }
            Dispose();
            _share();
        }
    }
}
