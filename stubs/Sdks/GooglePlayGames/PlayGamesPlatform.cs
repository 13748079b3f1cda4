// Stand-in for Google Play Games' platform: activating it makes UnityEngine.Social's local user the
// Play Games user, whose sign-in the Social stand-in refuses.
namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        private static readonly PlayGamesPlatform _instance = new PlayGamesPlatform();

        public static PlayGamesPlatform Activate()
        {
            return _instance;
        }
    }
}
