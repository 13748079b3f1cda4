namespace Elravan.Server
{
    /// <summary>
    /// Outcome of a processing task: Error is None on success; Message carries the server's detail
    /// (the reason a command was refused, the seconds left under attack...).
    /// </summary>
    public class ProcessingResult
    {
        public ProcessingResult(ServerError error, string message)
        {
            Error = error;
            Message = message;
        }

        public ServerError Error { get; private set; }
        public string Message { get; private set; }
    }
}
