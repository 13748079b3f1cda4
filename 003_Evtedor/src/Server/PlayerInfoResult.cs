using System.Collections.Generic;
using JsonFx.Json;

namespace Evtedor.Server
{
    /// <summary>
    /// What the server tells of another player (the player info request's answer, by user id).
    /// </summary>
    public class PlayerInfoResult
    {
        [JsonName("name")]
        public string Name { get; set; }

        [JsonName("mapId")]
        public string MapId { get; set; }

        [JsonName("exp")]
        public int Experience { get; set; }

        [JsonName("rating")]
        public int Rating { get; set; }

        [JsonName("flagId")]
        public string FlagId { get; set; }

        [JsonName("league")]
        public int League { get; set; }

        [JsonName("clanDonateExp")]
        public int ClanDonateExp { get; set; }

        /// <summary>
        /// Social ids by platform ("FB"...).
        /// </summary>
        [JsonName("links")]
        public Dictionary<string, string> Links { get; set; }
    }
}
