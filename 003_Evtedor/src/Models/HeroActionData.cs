/*
 * Carries the options for one hero-selection action: the action type, the targeted map item,
 * squad, map and cell, the hero being replaced and the prompt text. It also holds delegates that
 * filter, order and disable entries and pick an action type for each entry. All four Show flags
 * default to true in the constructor.
 */
using System;
using Evtedor.Gui.Data;

namespace Evtedor.Models
{
    public class HeroActionData
    {
        public HeroActionData()
        {
            ShowHeroes = true;
            ShowHeroBoostConsumables = true;
            ShowChests = true;
            ShowAddHero = true;
        }

        public HeroActionType Type { get; set; }
        public int? MapItemId { get; set; }
        public int? SquadId { get; set; }
        public string MapId { get; set; }
        public string CellId { get; set; }
        public string ReplacingHeroId { get; set; }
        public string HeroSelectText { get; set; }

        public bool ShowHeroes { get; set; }

        public bool ShowHeroBoostConsumables { get; set; }

        public bool ShowChests { get; set; }

        public bool ShowAddHero { get; set; }

        public Func<ScreenHeroSelectEntry, bool> HeroFilter { get; set; }

        /// <summary>
        /// Receives two entries along with a Comparison it can fall back on.
        /// </summary>
        public Func<ScreenHeroSelectEntry, ScreenHeroSelectEntry, Comparison<ScreenHeroSelectEntry>, int> HeroComparison { get; set; }

        public Func<ScreenHeroSelectEntry, string> HeroDisabler { get; set; }

        public Func<ScreenHeroSelectEntry, HeroActionType> HeroActionTypeSelector { get; set; }
    }
}
