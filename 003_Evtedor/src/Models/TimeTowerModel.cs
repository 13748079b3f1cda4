/*
 * Fills the damage-per-second rows of a tower's info and upgrade panels. DPS comes from
 * DefTools.CalculateDPS using the current level's damage, the definition's attack time and
 * optional stat modifiers. The info row compares base DPS with DPS under the merged clan and hero
 * stats plus a perk share. The upgrade row compares the integer DPS of the current and next level.
 * Range values are read directly from the tower definition.
 */
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using evtedor.battle;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;

namespace Evtedor.Models
{
	public class TimeTowerModel : MapItemModel<TowerDef, TimeTowerLevelDef>, IDefenseModel
	{
		public TimeTowerModel(MapItem item, TowerDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) :
		base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) { }

		protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
		{
			base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);

			float damagePerSec = CalculateDPS();
			// Clan stats and the stats of every affecting hero are merged into one modifier set
			// for the boosted DPS.
			var stats = MergeStats(clanStats, affectingHeroStats.Select(kvp => kvp.Value));

			InfoDetailsIncreaseData increase = null;

			// The perk works as a multiplier on unboosted DPS; for example, a DPS of 50 with a
			// perk value of 0.2 adds 10.
			float perkDamagePerSec = damagePerSec * GetPerkDamageValue();
			// Gain is boosted DPS minus base DPS plus the perk share. The 0.001 threshold keeps
			// float noise from showing as an increase.
			float addDamagePerSec = CalculateDPS(stats) - damagePerSec + perkDamagePerSec;
			if (addDamagePerSec > 0.001f)
			{
				// The per-hero breakdown includes only heroes whose damage stat is positive, each
				// showing the gain from that hero's stats alone.
				var increases = affectingHeroStats
					.Where(s => s.Value.damage > 0)
					.ToDictionary(s => s.Key, s => CalculateDPS(s.Value) - damagePerSec);
				increase = new SkillIncreaseData(addDamagePerSec.SmartRound(), perkDamagePerSec, increases, Formatter.SmartRound);
			}
			
			string magic = "";

			if (stats != null)
			{
				// stats.damage is a percentage of level damage, so damage 200 with stats 15 shows
				// "+30" in the tooltip.
				var base_damage = LevelDef.damage * stats.damage/100f;
				if (base_damage > 0)
				{
					magic = "+" + Formatter.FloatToString(base_damage);
				}
			}

			list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage",
			                              Formatter.SplitNumber((long) damagePerSec),
			                              Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, Formatter.FloatToString(Def.attackTime / 1000f), magic), increase));
		}

		protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
		{
			base.AddUpgradeDetailsItems(list, nextLevelDef);

			// DPS values are cast to ints to match what is being displayed in actual info details
			int dps = (int) CalculateDPS();
			InfoDetailsIncreaseData increase = null;
			// The next level is computed without modifiers, so the increase shows only the
			// level-up gain. Both values are cast before subtracting so the difference matches the
			// displayed integers.
			int addDamagePerSec = (int) DefTools.CalculateDPS(((TimeTowerLevelDef) nextLevelDef).damage, Def.attackTime, null) - dps;
			if (addDamagePerSec > 0)
			{
				increase = Formatter.SplitNumber(addDamagePerSec);
			}

			list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage",
			                              Formatter.SplitNumber(dps),
			                              Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, Formatter.FloatToString(Def.attackTime / 1000f), ""), increase));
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
		/// With null modifiers this returns the plain DPS of the current level.
		/// </summary>
		public float CalculateDPS(MapObjectStats skillModifiers = null)
		{
			return DefTools.CalculateDPS(LevelDef.damage, Def.attackTime, skillModifiers);
		}
	}
}
