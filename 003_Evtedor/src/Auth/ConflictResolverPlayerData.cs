using Elravan.Social;

namespace Evtedor.Auth
{
    /// <summary>
    /// One of two progress records that compete when the device and a social account both have
    /// a player: where it comes from, its sign-in (null when it has none) and what it holds (null
    /// for fresh progress).
    /// </summary>
    public class ConflictResolverPlayerData
    {
        public class Auth
        {
            public string UserId { get; set; }
        }

        public class Info
        {
            public int Experience { get; set; }
            public int Rating { get; set; }
            public int Real { get; set; }
        }

        public SocialPlatform Platform { get; set; }

        public Auth AuthData { get; set; }

        public Info InfoData { get; set; }
    }
}
