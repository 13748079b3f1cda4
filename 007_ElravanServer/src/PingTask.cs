using System.Collections.Generic;

namespace Elravan.Server
{
    /// <summary>
    /// Tells the server the player is still here when nothing else was sent for a while.
    /// </summary>
    public class PingTask : ProcessingTask
    {
        private readonly string _sessionId;

        public PingTask(string sessionId) : base(UrlType.Ping, "Ping")
        {
            _sessionId = sessionId;
        }

        protected override List<IHttpField> GenerateFields()
        {
            return new List<IHttpField> { new HttpVariable("sessionId", _sessionId) };
        }
    }
}
