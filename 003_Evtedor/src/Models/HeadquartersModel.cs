/*
 * Adds damage-per-second rows to a headquarters' info and upgrade detail panels, after the rows
 * the resource-storage base class adds. Every DPS figure comes from DefTools.CalculateDPS, using
 * the current level's damage and the def's attack time. The info path also merges clan and hero
 * stats and applies a perk multiplier to build an improvement breakdown. The upgrade path compares
 * the current DPS with the next level's DPS. Min and max range are read straight from the def for
 * the defense interface.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Configuration;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using evtedor.battle;

namespace Evtedor.Models
{
	public class HeadquartersModel : ResStorageBaseModel<HeadquartersDef, DefenseHeadquartersLevelDef>, IDefenseModel
	{
		public HeadquartersModel(MapItem item, HeadquartersDef def, ISharedLogic sharedLogic, 
		                         ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
			: base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
		{
		}

		protected override void AddInfoDetailsItems (List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
		{
			// The base rows are added first, so the DPS row is appended after them.
			base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);

			var damagePerSecond = CalculateDPS();
			// MergeStats folds the clan stats and every affecting hero's stats into one set; the
			// result can be null, which the check further down handles.
			var heroStats = MergeStats(clanStats, affectingHeroStats.Select(kvp => kvp.Value));
			// The perk value acts as a multiplier on the base DPS: with base 100 and a perk value
			// of 0.2, the perk gain is 20.
			var dpsIncrease = damagePerSecond * GetPerkDamageValue();
			// The total gain is the boosted DPS minus the base, plus the perk gain: base 100,
			// boosted 130 and perk 20 give a delta of 50.
			var dpsDelta = CalculateDPS(heroStats) - damagePerSecond + dpsIncrease;

			InfoDetailsIncreaseData cbImprove = null;
			// The small threshold keeps float noise from showing an improvement when there is
			// none.
			if (dpsDelta > 0.001f)
			{
				// The per-source breakdown covers only heroes with a positive damage stat, and
				// each value is that hero's stats alone minus the base DPS.
				var cbImrpoveSources = affectingHeroStats.Where(stat => stat.Value.damage > 0).ToDictionary(stat => stat.Key, stat => CalculateDPS(stat.Value) - damagePerSecond);
				cbImprove = new SkillIncreaseData(Formatter.SmartRound(dpsDelta), dpsIncrease, cbImrpoveSources, Formatter.SmartRound);
			}

			string perkIncreaseCaption = string.Empty;
			if (heroStats != null)
			{
				// The merged damage stat is a percentage of the level damage: level damage 50 with
				// a stat of 20 gives +10.
				var damagePerkValue = LevelDef.damage * heroStats.damage / 100f;
				if (damagePerkValue > 0)
				{
					perkIncreaseCaption = "+" + damagePerkValue.FloatToString();
				}
			}

			// The tooltip takes the raw level damage, the attack time divided by 1000 (1500
			// becomes 1.5) and the perk caption, which stays empty when there is no bonus.
			list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber((int)damagePerSecond), Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, (Def.attackTime / 1000f).FloatToString(), perkIncreaseCaption), cbImprove));
		}

		protected override void AddUpgradeDetailsItems (List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
		{
			base.AddUpgradeDetailsItems(list, nextLevelDef);

			var currentDps = (int)CalculateDPS();
			InfoDetailsIncreaseData improveInfo = null;
			// The next level's DPS is computed with no modifiers, and both sides are truncated to
			// int: current 120 and next 150.7 give a delta of 30, and only a positive delta is
			// shown.
			var dpsDelta = (int)DefTools.CalculateDPS(((DefenseHeadquartersLevelDef)nextLevelDef).damage, Def.attackTime, null) - currentDps;
			if (dpsDelta > 0)
			{
				improveInfo = Formatter.SplitNumber(dpsDelta);
			}

			list.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(currentDps), Locale.TryGet("tooltip_damage_per_second", LevelDef.damage, (Def.attackTime / 1000f).FloatToString(), string.Empty), improveInfo));
		}

		public int MinRange { get { return Def.minRange; } }
		public int MaxRange { get { return Def.maxRange; } }

		/// <summary>
		/// Passing null modifiers yields the unboosted DPS that the other figures are compared
		/// against.
		/// </summary>
		public float CalculateDPS(MapObjectStats skillModifiers = null)
		{
			return DefTools.CalculateDPS(LevelDef.damage, Def.attackTime, skillModifiers);
		}

	}
}
