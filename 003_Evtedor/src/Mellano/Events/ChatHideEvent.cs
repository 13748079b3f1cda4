/*
 * A ChatHide tracking request. JsonName sets the JSON keys of its two properties to chat_id and
 * user_id.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ChatHide)]
    public class ChatHideEvent : TrackEventRequest
    {
        [JsonName("chat_id")]
        public string ChatId { get; set; }

        [JsonName("user_id")]
        public string UserId { get; set; }
    }
}
