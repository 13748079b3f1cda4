/*
 * Payload of the HeroLevelup tracking event: the hero's state after leveling and the player's hero
 * total. The caller fills the total from shared logic with FillHeroesData before sending.
 */
using Evtedor.SharedLogic;
using JsonFx.Json;

namespace Evtedor.Mellano.Events
{
    [TalbenoEventType(MellanoEventType.HeroLevelup)]
    public class HeroLevelupEvent : TrackEventRequest
    {
        [JsonName("hero_name")]
        public string HeroId { get; set; }

        [JsonName("rarity")]
        public string Rarity { get; set; }

        [JsonName("hero_level")]
        public int Level { get; set; }

        [JsonName("fusion_amt")]
        public int FusionCount { get; set; }

        [JsonName("exp_amt")]
        public int Exp { get; set; }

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
