/*
 * Payload of the HeroKilled tracking event, describing the killed hero and a duration. Each
 * property goes out under its JsonName key, so HeroId is sent as hero_name.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.HeroKilled)]
    public class HeroKilledEvent : TrackEventRequest
    {
        [JsonName("hero_name")]
        public string HeroId { get; set; }

        [JsonName("rarity")]
        public string Rarity { get; set; }

        [JsonName("hero_level")]
        public int Level { get; set; }

        [JsonName("fusion_amt")]
        public int FusionCount { get; set; }

        [JsonName("duration")]
        public int Duration { get; set; }
    }
}
