/*
 * A ChatBan tracking request. JsonName sets the JSON keys of its two properties to user_id and
 * duration.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ChatBan)]
    public class ChatBanEvent : TrackEventRequest
    {
        [JsonName("user_id")]
        public string UserId { get; set; }

        [JsonName("duration")]
        public int Duration { get; set; }
    }
}
