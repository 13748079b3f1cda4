/*
 * Models a tower map item whose detail rows show damage per second, computed by
 * DefTools.CalculateDPS from the level's damage and the def's attack time. The info row adds a
 * breakdown of how clan perks and hero stats raise that value. The upgrade row compares current
 * DPS with the next level's DPS. Min and max range come straight from the def for the defense
 * interface.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using evtedor.battle;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class SniperTowerModel : MapItemModel<TowerDef, TowerLevelDef>, IDefenseModel
    {

        public SniperTowerModel(MapItem item, TowerDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
            var damagePerSecond = CalculateDPS();
            InfoDetailsIncreaseData increaseData = null;
            // Clan stats and the stats of all affecting heroes are merged into one modifier set.
            var stats = MergeStats(clanStats, affectingHeroStats.Select(k => k.Value));
            // The clan perk bonus scales base DPS; for example, base 50 with a perk value of 0.1
            // gives 5.
            var dpsClanBonus = damagePerSecond*GetPerkDamageValue();
            // Total gain is modified DPS minus base DPS, plus the perk bonus. For example, with
            // base 50, modified 60 and bonus 5, the gain is 15.
            var delta = CalculateDPS(stats) - damagePerSecond + dpsClanBonus;
            // The small threshold keeps float rounding noise from showing as an increase.
            if (delta > 0.001f)
            {
                // Only heroes with a positive damage stat are listed, and each hero's gain is
                // measured alone against base DPS.
                var heroesDeltas = affectingHeroStats
                    .Where(s => s.Value.damage > 0)
                    .ToDictionary(s => s.Key, s => CalculateDPS(s.Value) - damagePerSecond);
                increaseData = new SkillIncreaseData(delta.SmartRound(), dpsClanBonus, heroesDeltas, Formatter.SmartRound);
            }

            var dmgModStr = string.Empty;
            if (stats != null)
            {
                // The percentage stat is turned into damage units; for example, damage 40 with a
                // 25 percent stat gives "+10" in the tooltip.
                var bonusValue = LevelDef.damage * stats.damage / 100f;
                if (bonusValue > 0)
                {
                    dmgModStr = "+" + bonusValue.FloatToString();
                }
            }

            list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage",
                Formatter.SplitNumber((int)damagePerSecond),
                Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, (Def.attackTime/1000f).FloatToString(), dmgModStr), increaseData));
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);
            var dps = (int)CalculateDPS();
            InfoDetailsIncreaseData increaseData = null;
            // Both values are truncated to int before subtracting, and the next level keeps the
            // same attack time.
            var difference = (int)DefTools.CalculateDPS(((TowerLevelDef)nextLevelDef).damage, Def.attackTime) - dps;
            if (difference > 0)
                increaseData = Formatter.SplitNumber(difference);
            list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage",
                Formatter.SplitNumber(dps), Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, (Def.attackTime/1000f).FloatToString(), string.Empty), increaseData));
        }

        public int MinRange
        {
            get { return Def.minRange; }
        }

        public int MaxRange
        {
            get { return Def.maxRange; }
        }

        /// <summary>
        /// With no modifiers this gives the plain level DPS.
        /// </summary>
        public float CalculateDPS(MapObjectStats skillModifiers = null)
        {
            return DefTools.CalculateDPS(LevelDef.damage, Def.attackTime, skillModifiers);
        }
    }
}
