/*
 * Cards of the hero select screen, as nested subclasses of one abstract base, so a consumer tells
 * the kinds apart by type. Each card carries only ids and counts. The constructor sets them and
 * they are read-only outside. Chest and HeroBoostConsumable name a def, while Hero and HeroPart
 * name a hero.
 */
namespace Evtedor.Gui.Data
{
    /// <summary>
    /// One card of the hero select screen: a hero, a chest, the add-hero card, a hero boost
    /// consumable or a hero's parts.
    /// </summary>
    public abstract class ScreenHeroSelectEntry
    {
        public class Hero : ScreenHeroSelectEntry
        {
            public Hero(string heroId)
            {
                this.HeroId = heroId;
            }

            public string HeroId { get; private set; }
        }

        public class Chest : ScreenHeroSelectEntry
        {
            public Chest(string defId, int count)
            {
                this.DefId = defId;
                this.Count = count;
            }

            public string DefId { get; private set; }

            public int Count { get; private set; }
        }

        /// <summary>
        /// Carries no data. Its type alone marks the add-hero card.
        /// </summary>
        public class AddHero : ScreenHeroSelectEntry
        {
        }

        public class HeroBoostConsumable : ScreenHeroSelectEntry
        {
            public HeroBoostConsumable(string defId, int count)
            {
                this.DefId = defId;
                this.Count = count;
            }

            public string DefId { get; private set; }

            public int Count { get; private set; }
        }

        /// <summary>
        /// HeroId names the hero the parts belong to, and Count is how many of them the player has.
        /// </summary>
        public class HeroPart : ScreenHeroSelectEntry
        {
            public HeroPart(string heroId, int count)
            {
                this.HeroId = heroId;
                this.Count = count;
            }

            public string HeroId { get; private set; }

            public int Count { get; private set; }
        }
    }
}
