/*
 * Payload of the ClanDonateLevelReached tracking event: only the level reached, sent as new_level.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ClanDonateLevelReached)]
    public class ClanDonateLevelEvent : TrackEventRequest
    {
        [JsonName("new_level")]
        public int NewLevel { get; set; }
    }
}
