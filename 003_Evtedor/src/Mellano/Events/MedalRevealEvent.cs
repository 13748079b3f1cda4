/*
 * Payload of the MedalReveal tracking event. DefId goes out as medal_name and Count as medal_amt,
 * along with a from_hero flag.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.MedalReveal)]
    public class MedalRevealEvent : TrackEventRequest
    {
        [JsonName("medal_name")]
        public string DefId { get; set; }

        [JsonName("medal_amt")]
        public int Count { get; set; }

        [JsonName("from_hero")]
        public bool FromHero { get; set; }
    }
}
