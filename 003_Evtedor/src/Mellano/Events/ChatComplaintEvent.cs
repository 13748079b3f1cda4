/*
 * A ChatComplaint tracking request. Its single property goes out under the JSON key user_id.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.ChatComplaint)]
    public class ChatComplaintEvent : TrackEventRequest
    {
        [JsonName("user_id")]
        public string UserId { get; set; }
    }
}
