using System;

namespace Elravan.Social
{
    /// <summary>
    /// The player's sign-in to the social networks: who is logged in where, and what is asked of
    /// them.
    /// </summary>
    public interface ISocialManager
    {
        event Action<SocialPlatform> LoggedIn;
        event Action<SocialPlatform> LoggedOut;
        event Action<SocialPlatform, object> FriendsInvited;

        bool IsLoggedIn(SocialPlatform platform);
        void Login(SocialPlatform platform, bool interactive);
        void Logout(SocialPlatform platform);
        string GetId(SocialPlatform platform);
        string GetUserName(SocialPlatform platform);
        bool CheckPermission(SocialPlatform platform, string permission);
        void RequestPermission(SocialPlatform platform, string permission, Action<bool> callback);
        void InviteFriends(SocialPlatform platform);
        void ShowAchievementsUi(SocialPlatform platform);
        void Uninit();
    }
}
