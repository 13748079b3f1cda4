using System.Collections.Generic;

namespace Elravan.Server
{
    /// <summary>
    /// Loads a battle's replay: a clan war battle by its id, or a player's battle by its replay id.
    /// ResponseBody is the serialized replay.
    /// </summary>
    public class LoadReplayRequest : HttpRequest
    {
        public LoadReplayRequest(string battleId)
            : base(UrlType.Replay, "Load Replay Request", new List<IHttpField> { new HttpVariable("battleId", battleId) })
        {
        }

        public LoadReplayRequest(string userId, int replayId)
            : base(UrlType.Replay, "Load Replay Request", new List<IHttpField>
            {
                new HttpVariable("userId", userId),
                new HttpVariable("replayId", replayId.ToString()),
            })
        {
        }
    }
}
