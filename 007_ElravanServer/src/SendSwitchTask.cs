using System.Collections.Generic;

namespace Elravan.Server
{
    /// <summary>
    /// Asks for the state of the map to switch to (another player's, or an NPC's); the answer
    /// holds it under "state".
    /// </summary>
    public class SendSwitchTask : ProcessingTask
    {
        private readonly string _sessionId;
        private readonly string _mapId;
        private readonly bool _npc;

        public SendSwitchTask(string sessionId, string mapId, bool npc) : base(UrlType.Switch, "Switch Room")
        {
            _sessionId = sessionId;
            _mapId = mapId;
            _npc = npc;
        }

        protected override List<IHttpField> GenerateFields()
        {
            return new List<IHttpField>
            {
                new HttpVariable("sessionId", _sessionId),
                new HttpVariable("mapId", _mapId),
                new HttpVariable("npc", _npc ? "true" : "false"),
            };
        }
    }
}
