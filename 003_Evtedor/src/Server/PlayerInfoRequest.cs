using System.Collections.Generic;
using Elravan.Server;
using JsonFx.Json;

namespace Evtedor.Server
{
    /// <summary>
    /// Asks for the public info of several players at once; the answer maps each known user id to
    /// its info (unknown ids are left out). A top request answers the same way for the players of
    /// its top.
    /// </summary>
    public class PlayerInfoRequest<T> : HttpRequest
    {
        private Dictionary<string, T> _playerInfos;

        public PlayerInfoRequest(string[] users)
            : base(UrlType.PlayerInfo, "Player Info Request", new List<IHttpField> { new HttpVariable("users", JsonWriter.Serialize(users)) })
        {
        }

        public PlayerInfoRequest(UrlType urlType, string name, List<IHttpField> fields)
            : base(urlType, name, fields)
        {
        }

        public Dictionary<string, T> PlayerInfos
        {
            get
            {
                if (_playerInfos == null)
                {
                    _playerInfos = JsonReader.Deserialize<Dictionary<string, T>>(ResponseBody);
                }
                return _playerInfos;
            }
        }
    }
}
