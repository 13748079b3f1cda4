namespace Elravan.Social
{
    /// <summary>
    /// The sign-in networks. The code names each network in several ways (its SDK's name, its
    /// short link key); those names are the same platform.
    /// </summary>
    public enum SocialPlatform
    {
        Device,
        Facebook,
        GameCenter,
        Google,

        FB = Facebook,
        FacebookGraphApiV2 = Facebook,
        GC = GameCenter,
        GP = Google,
        GoogleGames = Google,
        GooglePlayGames = Google,
        GooglePlus = Google,
        GoogleServices = Google,
        Mobile = Device
    }
}
