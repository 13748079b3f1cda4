/*
 * Map item model for a rocket launcher that adds a damage-per-second row to the base info and
 * upgrade detail lists. Both rows derive DPS from the level's damage and burst and the def's
 * attackTime and burstReload through DefTools.CalculateDPS. The info row also shows how much hero
 * and clan bonuses raise it, and the upgrade row shows the gain from the next level.
 */
namespace Evtedor.Models
{
    using System.Collections.Generic;
    using System.Linq;

    using elravan.clientapi;

    using Elravan.Common;

    using Evtedor.Gui.Data;
    using Evtedor.SharedLogic;
    using Evtedor.Utils;

    using evtedor.battle;

    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;

    public class RocketLauncherModel : MapItemModel<RocketLauncherDef, RocketLauncherLevelDef>, IDefenseModel
    {
        public RocketLauncherModel(MapItem item, RocketLauncherDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public int MinRange
        {
            get
            {
                return this.Def.minRange;
            }
        }

        public int MaxRange
        {
            get
            {
                return this.Def.maxRange;
            }
        }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);

            // Base DPS with no modifiers; the bonuses below are measured against it.
            float damagePerSecond = this.CalculateDPS();

            InfoDetailsIncreaseData increaseData = null;
            MapObjectStats unitsMergedStats = this.MergeStats(clanStats, affectingHeroStats.Select(kvp => kvp.Value));
            // The clan perk adds damagePerSecond times GetPerkDamageValue(). The total increase is
            // DPS with merged clan and hero stats, minus base, plus that clan part: base 100,
            // merged 130 and perk 0.1 give 30 + 10 = 40.
            float clanDps = damagePerSecond * this.GetPerkDamageValue();
            float dpsIncrease = this.CalculateDPS(unitsMergedStats) - damagePerSecond + clanDps;

            // Increases at or below 0.001 count as none, which absorbs float rounding.
            if (dpsIncrease > 0.001f)
            {
                // Per-hero increases, only for heroes with a positive damage bonus, each measured
                // against base DPS alone.
                var skillIncreases = affectingHeroStats.Where(s => s.Value.damage > 0).ToDictionary(s => s.Key, s => this.CalculateDPS(s.Value) - damagePerSecond);
                increaseData = new SkillIncreaseData(dpsIncrease.SmartRound(), clanDps, skillIncreases, Formatter.SmartRound);
            }

            string damageValue = string.Empty;

            if (unitsMergedStats != null)
            {
                // unitsMergedStats.damage is a percentage of the level's damage: damage 200 with
                // 15 gives 30, which the tooltip shows as "+" and 30. Otherwise the text stays
                // empty.
                float bonusDamage = this.LevelDef.damage * unitsMergedStats.damage / 100f;
                if (bonusDamage > 0)
                {
                    damageValue = "+" + Formatter.FloatToString(bonusDamage);
                }
            }

            // burstReload is divided by 1000 for display, so 1500 is shown as 1.5 before
            // formatting; the DPS value is truncated to int before its digits are split.
            var entry = new ItemDetailsEntry(
                    Elravan.Locale.Locale.TryGet("damage_per_second"),
                    "damage",
                    ((int)damagePerSecond).SplitNumber(),
                    Elravan.Locale.Locale.TryGet("tooltip_damage_per_second_burst", this.LevelDef.damage, this.LevelDef.burst, (this.Def.burstReload / 1000f).FloatToString(), damageValue),
                    increaseData);

            list.Add(entry);
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);

            int currentDpsValue = (int)this.CalculateDPS();
            InfoDetailsIncreaseData increaseData = null;

            // Reads the level after the current one; the cast goes through object to turn the
            // generic level def into RocketLauncherLevelDef.
            var rocketPlanttNextLvlDef = (RocketLauncherLevelDef)(object)this.Def.levels[this.Level + 1];
            // The gain is the next level's DPS minus the current DPS truncated to int, and it is
            // shown only if positive.
            int increaseValue = DefTools.CalculateDPS(rocketPlanttNextLvlDef.damage, rocketPlanttNextLvlDef.burst, 
                this.Def.attackTime, this.Def.burstReload) - currentDpsValue;

            if (increaseValue > 0)
            {
                increaseData = increaseValue.SplitNumber();
            }

            var entry = new ItemDetailsEntry(
                Elravan.Locale.Locale.TryGet("damage_per_second"),
                "damage",
                currentDpsValue.SplitNumber(),
                Elravan.Locale.Locale.TryGet("tooltip_damage_per_second_burst", this.LevelDef.damage, this.LevelDef.burst, (this.Def.burstReload / 1000f).FloatToString(), string.Empty),
                increaseData);

            list.Add(entry);
        }

        /// <summary>
        /// Passing no modifiers yields the plain level DPS.
        /// </summary>
        public float CalculateDPS(MapObjectStats skillModifiers = null)
        {
            return DefTools.CalculateDPS(this.LevelDef.damage, this.LevelDef.burst, this.Def.attackTime, this.Def.burstReload, skillModifiers);
        }
    }
}
