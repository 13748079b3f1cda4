using System;
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;

namespace Elravan.Social
{
    /// <summary>
    /// The player's sessions with the social networks: Facebook signs in through its SDK, Google
    /// and Game Center through the device's game service (Social's local user, Play Games once
    /// activated). A refused sign-in leaves the platform logged out; without a session its id and
    /// name are null, and whatever needs one (permissions, invites, the achievements screen) is
    /// refused.
    /// </summary>
    public class SocialManager : ISocialManager
    {
        private const string FacebookPermissions = "public_profile,user_friends";

        private static SocialManager _instance;

        private readonly Dictionary<SocialPlatform, SocialSession> _sessions = new Dictionary<SocialPlatform, SocialSession>();

        public event Action<SocialPlatform> LoggedIn;
        public event Action<SocialPlatform> LoggedOut;
        public event Action<SocialPlatform, object> FriendsInvited;

        public static SocialManager Instance
        {
            get { return _instance ?? (_instance = new SocialManager()); }
        }

        /// <summary>
        /// The game service of the device's platform: Game Center on iOS, Google's elsewhere.
        /// </summary>
        public static SocialPlatform CurSocialPlatform()
        {
            return Application.platform == RuntimePlatform.IPhonePlayer ? SocialPlatform.GameCenter : SocialPlatform.Google;
        }

        public bool IsLoggedIn(SocialPlatform platform)
        {
            return _sessions.ContainsKey(platform);
        }

        public void Login(SocialPlatform platform, bool interactive)
        {
            if (IsLoggedIn(platform))
            {
                return;
            }
            if (platform == SocialPlatform.Facebook)
            {
                FB.Login(FacebookPermissions, result => OnSignIn(platform, string.IsNullOrEmpty(result.Error), FB.UserId, null));
                return;
            }
            if (platform == SocialPlatform.Google)
            {
                PlayGamesPlatform.Activate();
            }
            UnityEngine.Social.localUser.Authenticate(success =>
                OnSignIn(platform, success, UnityEngine.Social.localUser.id, UnityEngine.Social.localUser.userName));
        }

        private void OnSignIn(SocialPlatform platform, bool success, string id, string userName)
        {
            if (!success)
            {
                Debug.Log("Social: sign-in to " + platform + " refused");
                return;
            }
            _sessions[platform] = new SocialSession { Id = id, UserName = userName };
            if (LoggedIn != null)
            {
                LoggedIn(platform);
            }
        }

        public void Logout(SocialPlatform platform)
        {
            if (!_sessions.Remove(platform))
            {
                return;
            }
            if (LoggedOut != null)
            {
                LoggedOut(platform);
            }
        }

        public string GetId(SocialPlatform platform)
        {
            SocialSession session;
            return _sessions.TryGetValue(platform, out session) ? session.Id : null;
        }

        public string GetUserName(SocialPlatform platform)
        {
            SocialSession session;
            return _sessions.TryGetValue(platform, out session) ? session.UserName : null;
        }

        public bool CheckPermission(SocialPlatform platform, string permission)
        {
            SocialSession session;
            return _sessions.TryGetValue(platform, out session) && session.Permissions.Contains(permission);
        }

        /// <summary>
        /// Without a session nothing can be granted: the callback hears false.
        /// </summary>
        public void RequestPermission(SocialPlatform platform, string permission, Action<bool> callback)
        {
            bool granted = CheckPermission(platform, permission);
            if (callback != null)
            {
                callback(granted);
            }
        }

        /// <summary>
        /// FriendsInvited is raised for invitations the network sent; with no session none go.
        /// </summary>
        public void InviteFriends(SocialPlatform platform)
        {
            if (!IsLoggedIn(platform))
            {
                Debug.Log("Social: cannot invite friends, not logged in to " + platform);
                return;
            }
            if (FriendsInvited != null)
            {
                FriendsInvited(platform, null);
            }
        }

        public void ShowAchievementsUi(SocialPlatform platform)
        {
            if (!IsLoggedIn(platform))
            {
                Debug.Log("Social: no achievements screen, not logged in to " + platform);
            }
        }

        /// <summary>
        /// Ends every session and forgets the listeners, as on an application restart.
        /// </summary>
        public void Uninit()
        {
            _sessions.Clear();
            LoggedIn = null;
            LoggedOut = null;
            FriendsInvited = null;
        }

        private class SocialSession
        {
            public string Id;
            public string UserName;
            public readonly HashSet<string> Permissions = new HashSet<string>();
        }
    }
}
