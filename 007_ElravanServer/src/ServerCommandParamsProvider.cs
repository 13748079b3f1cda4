namespace Elravan.Server
{
    /// <summary>
    /// Gives a server command its id and time when it goes out.
    /// </summary>
    public delegate void ServerCommandParamsProvider(out int commandId, out long commandTime);
}
