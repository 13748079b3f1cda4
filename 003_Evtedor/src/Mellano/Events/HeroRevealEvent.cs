/*
 * Payload of the HeroReveal tracking event: the revealed hero, whether it already existed, whether
 * it came from parts, and where it came from. It also carries the player's hero total, which
 * FillHeroesData takes from shared logic.
 */
using Evtedor.SharedLogic;
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.HeroReveal)]
    public class HeroRevealEvent : TrackEventRequest
    {
        [JsonName("hero_name")]
        public string HeroId { get; set; }

        [JsonName("rarity")]
        public string Rarity { get; set; }

        [JsonName("hero_level")]
        public int Level { get; set; }

        [JsonName("fusion_amt")]
        public int FusionCount { get; set; }

        [JsonName("if_exists")]
        public bool Exists { get; set; }

        [JsonName("from_parts")]
        public bool FromParts { get; set; }

        [JsonName("source_id")]
        public string SourceId { get; set; }

        [JsonName("heroes_amt")]
        public int HeroesAmt { get; set; }

        /// <summary>
        /// How many heroes the player has.
        /// </summary>
        public void FillHeroesData(ISharedLogic logic)
        {
            // A null hero collection counts as zero heroes instead of throwing.
            HeroesAmt = logic.Data.self.heroes != null ? logic.Data.self.heroes.Count : 0;
        }
    }
}
