/*
 * Payload of the SessionError tracking event: the error code and message, the last window and a
 * stack trace, all as strings.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.SessionError)]
    public class SessionErrorEvent : TrackEventRequest
    {
        [JsonName("error_code")]
        public string ErrorCode { get; set; }

        [JsonName("error_message")]
        public string ErrorMessage { get; set; }

        [JsonName("last_window")]
        public string LastWindow { get; set; }

        [JsonName("stack_trace")]
        public string StackTrace { get; set; }
    }
}
