/*
 * Payload of the HeroMineExposed tracking event, describing the hero and the base involved.
 * IsClanBase goes out as the boolean if_clan_base, and HeroId goes out as hero_name.
 */
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.HeroMineExposed)]
    public class HeroMineExposedEvent : TrackEventRequest
    {
        [JsonName("hero_name")]
        public string HeroId { get; set; }

        [JsonName("hero_level")]
        public int HeroLevel { get; set; }

        [JsonName("fusion_amt")]
        public int HeroFusionCount { get; set; }

        [JsonName("base_level")]
        public int BaseLevel { get; set; }

        [JsonName("base_defense")]
        public int BaseDefenseValue { get; set; }

        [JsonName("if_clan_base")]
        public bool IsClanBase { get; set; }
    }
}
