namespace Elravan.Server
{
    /// <summary>
    /// What went wrong with a request: the server names it in the "error" key of its answer; the
    /// first values are the client's own.
    /// </summary>
    public enum ServerError
    {
        None = 0,
        NetworkError = 1,
        InvalidResponse = 2,
        Unknown = 3,
        SessionExpired = 10,
        UnderAttack = 11,
        CommandFailed = 12,
        MapNotFound = 13,
        ClanNotFound = 14,
        NotFound = 15,
        ServerError = 16
    }
}
