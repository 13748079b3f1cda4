/*
 * Payload of the UserLevelup tracking event: only the new level.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.UserLevelup)]
    public class UserLevelupEvent : TrackEventRequest
    {
        [JsonName("level")]
        public int Level { get; set; }
    }
}
