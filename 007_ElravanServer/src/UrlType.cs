namespace Elravan.Server
{
    /// <summary>
    /// The server's entry points; HttpRequest maps each to its path under Config.ServerUrl.
    /// </summary>
    public enum UrlType
    {
        Auth,
        World,
        Batch,
        Ping,
        Switch,
        ServerCommand,
        ClanInfo,
        ClanList,
        ClanTop,
        PlayerInfo,
        PlayerTop,
        Replay
    }
}
