/*
 * Map model for mines, acting as a defense with a range from zero to the definition's trigger
 * range and a per-level damage value. CalculateDPS adds a truncated percentage bonus from skill
 * modifiers. The info details use it to split extra damage into a total, a clan part and per-hero
 * parts. The upgrade details show the damage gain to the next level.
 */
using elravan.clientapi;
using Elravan.Common;
using evtedor.battle;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using System.Collections.Generic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Linq;

namespace Evtedor.Models
{
    public class MineModel : MapItemModel<MineDef, MineLevelDef>, IDefenseModel
    {
        public int MinRange
        {
            // The range starts at zero, so the mine covers everything up to MaxRange.
            get { return 0; }
        }

        public int MaxRange
        {
            get { return Def.triggerRange; }
        }

        public MineModel(
            MapItem item, 
            MineDef def, 
            ISharedLogic sharedLogic, 
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            DataCenter dataCenter) 
        : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public float CalculateDPS(MapObjectStats skillModifiers = null)
        {
            var dps = LevelDef.damage;
            var skillBonusDPS = 0;
            if (skillModifiers != null)
            {
                // The bonus is damage times the modifier percent, truncated to int. For example,
                // damage 200 with modifier 15 adds 30, and damage 7 with modifier 10 adds 0.
                skillBonusDPS = (int)((int) (dps *  skillModifiers.damage / 100.0));
            }

            return dps +skillBonusDPS;
        }
        
        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list,
            List<KeyValuePair<string, MapObjectStats>> affectingHeroStats,
            MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
            
            var damage = LevelDef.damage;

            InfoDetailsIncreaseData increaseData = null;
            // Clan stats and the stats of each affecting hero are merged first, so the bonus shown
            // is their combined effect.
            var skillModifiers = MergeStats(clanStats,
                    affectingHeroStats.Select(k => k.Value));

            var bonusDamage = CalculateDPS(skillModifiers) - damage;
            if (bonusDamage > 0)
            {
                // Only heroes with a positive damage modifier get a per-hero share, each computed
                // alone against base damage.
                var increaseSkills = affectingHeroStats
                    .Where(stat => stat.Value.damage > 0)
                    .ToDictionary(stat => stat.Key,
                        stat => CalculateDPS(stat.Value) - damage);

                increaseData = new SkillIncreaseData(
                    Formatter.SmartRound(bonusDamage),
                    CalculateDPS(clanStats) - damage,
                    increaseSkills,
                    Formatter.SmartRound); 
            }

            list.Add(new ItemDetailsEntry(
                Elravan.Locale.Locale.TryGet("damage"),
                "damage", 
                damage.ToString(),
                Elravan.Locale.Locale.TryGet("tooltip_damage"),
                increaseData));
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);

            InfoDetailsIncreaseData increaseData = null;
            // The gain is the raw damage difference to the next level, formatted by SplitNumber
            // only when positive. The displayed value stays the current damage.
            var damageIncrease = ((MineLevelDef)nextLevelDef).damage - LevelDef.damage;
            if (damageIncrease > 0)
            {
                increaseData = Formatter.SplitNumber(damageIncrease);
            }

            list.Add(new ItemDetailsEntry(
                Elravan.Locale.Locale.TryGet("damage"),
                "damage",
                LevelDef.damage.ToString(),
                Elravan.Locale.Locale.TryGet("tooltip_damage"),
                increaseData));
        }
    }
}
