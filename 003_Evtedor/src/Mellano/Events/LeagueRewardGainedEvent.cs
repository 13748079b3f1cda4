/*
 * Payload of the LeagueRewardGained tracking event: only the integer position.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.LeagueRewardGained)]
    public class LeagueRewardGainedEvent : TrackEventRequest
    {
        [JsonName("position")]
        public int Position { get; set; }
    }
}
