/*
 * Payload of the Rate tracking event: a single result string.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.Rate)]
    public class RatingEvent : TrackEventRequest
    {
        [JsonName("result")]
        public string Result { get; set; }
    }
}
