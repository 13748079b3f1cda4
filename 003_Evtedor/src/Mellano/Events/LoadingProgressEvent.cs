/*
 * Payload of the LoadingProgress tracking event: a stage name, an integer loading time and whether
 * this is the first loading.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.LoadingProgress)]
    public class LoadingProgressEvent : TrackEventRequest
    {
        [JsonName("stage")]
        public string Stage { get; set; }

        [JsonName("loading_time")]
        public int LoadingTime { get; set; }

        [JsonName("if_first_loading")]
        public bool IfFirstLoading { get; set; }
    }
}
