/*
 * Shared helpers for hero-part rewards. InitChestController shows the parts with a flag that is
 * set when they made a new hero or a fusion. SendStats sends a HeroRevealEvent in those same two
 * cases only.
 */
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Fx.Chest
{
    /// <summary>
    /// What hero parts show in a reward effect, and the reveal event sent for a hero they made
    /// whole or fused.
    /// </summary>
    public static class HeroPartEffectTools
    {
        public static void InitChestController(AddHeroPartsClientResult heroPart, ChestController controller)
        {
            // addedHero is nullable, and a null value counts as false.
            bool added = heroPart.result.addedHero.HasValue && heroPart.result.addedHero.Value;
            controller.ShowHeroParts(heroPart.heroId, heroPart.amount, added || heroPart.result.fusedHero != null);
        }

        public static void SendStats(AddHeroPartsClientResult heroPart, ISharedLogic logic, string sourceId)
        {
            bool added = heroPart.result.addedHero.HasValue && heroPart.result.addedHero.Value;
            if (!added && heroPart.result.fusedHero == null)
            {
                return;
            }
            var hero = logic.Data.self.heroes[heroPart.heroId];
            var stats = MellanoStats.CreateEvent<HeroRevealEvent>(false);
            stats.HeroId = heroPart.heroId;
            // Exists is false for a newly added hero and true for a fusion of one already owned.
            stats.Exists = !added;
            stats.FromParts = true;
            stats.Rarity = logic.Defs.heroes[heroPart.heroId].rarity;
            // A null fusion counter is sent as 0, and Level is sent one higher than hero.level.
            stats.FusionCount = hero.fusionCounter ?? 0;
            stats.Level = hero.level + 1;
            stats.SourceId = sourceId;
            stats.FillHeroesData(logic);
            MellanoStats.SendEvent(stats);
        }
    }
}
