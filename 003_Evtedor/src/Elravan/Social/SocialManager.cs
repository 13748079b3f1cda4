using System;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Social
{
    /// <summary>
    /// The player's sessions with the social networks. This build carries no network's sign-in
    /// SDK: a login is answered "not available", so no platform is ever logged in, its id and name
    /// are null, and whatever needs a session (permissions, invites, the achievements screen) is
    /// refused.
    /// </summary>
    public class SocialManager : ISocialManager
    {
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
            Debug.Log("Social: sign-in to " + platform + " is not available");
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
