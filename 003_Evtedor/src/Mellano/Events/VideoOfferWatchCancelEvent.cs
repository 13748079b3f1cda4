/*
 * Payload of the VideoOfferWatchCancel tracking event: content id, ad provider and placement type,
 * with no revenue field.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.VideoOfferWatchCancel)]
    public class VideoOfferWatchCancelEvent : TrackEventRequest
    {
        [JsonName("content_id")]
        public string ContentId { get; set; }

        [JsonName("ad_provider")]
        public string AdProvider { get; set; }

        [JsonName("placement_type")]
        public string PlacementType { get; set; }
    }
}
