/*
 * Payload of the SessionEnd tracking event: session length, end code and memory use, plus counts
 * and level figures for sectors, occupied objects, and NPC and PvP bases. It also implements
 * IBaseSessionDataProvider, so it can be filled through that interface.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.SessionEnd)]
    public class SessionEndEvent : TrackEventRequest, IBaseSessionDataProvider
    {
        [JsonName("session_duration")]
        public int SessionDuration { get; set; }

        [JsonName("end_code")]
        public string EndCode { get; set; }

        [JsonName("memory_usage")]
        public int MemoryUsage { get; set; }

        [JsonName("sector_amt")]
        public int SectorAmt { get; set; }

        [JsonName("object_occupied_amt")]
        public int ObjectOccupiedAmt { get; set; }

        [JsonName("npc_base_amt")]
        public int NpcBaseAmt { get; set; }

        [JsonName("pvp_base_amt")]
        public int PvpBaseAmt { get; set; }

        /// <summary>
        /// The NPC and PvP base levels are floats, unlike their integer minimum and maximum fields.
        /// </summary>
        [JsonName("npc_base_level")]
        public float NpcBaseLevel { get; set; }

        [JsonName("pvp_base_level")]
        public float PvpBaseLevel { get; set; }

        [JsonName("npc_min_level")]
        public int NpcMinLevel { get; set; }

        [JsonName("pvp_min_level")]
        public int PvpMinLevel { get; set; }

        [JsonName("npc_max_level")]
        public int NpcMaxLevel { get; set; }

        [JsonName("pvp_max_level")]
        public int PvpMaxLevel { get; set; }
    }
}
