using System.Collections.Generic;
using MapObjectStats = evtedor.battle.MapObjectStats;
using lanvetor.evtedor.defData;
using Evtedor.Models;

/// <summary>
/// What the defs say about a thing before it is built or fought with: damage and healing per
/// second, what building it costs, whether a limited chest is on offer. Damage and time
/// modifiers are percent bonuses, applied as the battle applies them.
/// </summary>
public static class DefTools {
	/// <summary>
	/// Damage per second of a shot of damage every attackTime ms. Example: 50 every 500 ms gives
	/// 100.
	/// </summary>
	public static float CalculateDPS(int damage, int attackTime, MapObjectStats skillModifiers = null) {
		if (skillModifiers != null) {
			damage += damage * skillModifiers.damage / 100;
			attackTime += attackTime * skillModifiers.period / 100;
		}
		return attackTime > 0 ? damage * 1000f / attackTime : 0;
	}

	/// <summary>
	/// Damage per second of a launcher firing burst shots of damage, then reloading burstReload ms
	/// before the next burst (attackTime ms when it has no reload), the fraction dropped. Example:
	/// 3 rockets of 100 every 2000 ms give 150.
	/// </summary>
	public static int CalculateDPS(int damage, int burst, int attackTime, int burstReload, MapObjectStats skillModifiers = null) {
		if (skillModifiers != null) {
			damage += damage * skillModifiers.damage / 100;
			attackTime += attackTime * skillModifiers.period / 100;
			burstReload += burstReload * skillModifiers.burstReload / 100;
		}
		int cycle = burstReload > 0 ? burstReload : attackTime;
		return cycle > 0 ? damage * System.Math.Max(burst, 1) * 1000 / cycle : 0;
	}

	/// <summary>
	/// Damage per second of a hero dealing damage each attack (each burst, for a hero that fires
	/// in bursts).
	/// </summary>
	public static int CalculateDPS(this HeroDef def, int damage) {
		return PerSecond(def, damage);
	}

	public static int CalculateDPS(UnitDef def, int level) {
		return PerSecond(def, def.levels[level].damage);
	}

	/// <summary>
	/// Healing per second of a unit healing heal each attack; 0 for a unit that doesn't heal.
	/// </summary>
	public static int CalculateHPS(UnitDef def, int level) {
		return PerSecond(def, def.levels[level].heal.GetValueOrDefault());
	}

	/// <summary>
	/// What building the item costs; a mine costs what its researched level says.
	/// </summary>
	public static PlayerResources GetBuildCost(MapItemDef def, int level) {
		MineDef mineDef = def as MineDef;
		return PlayerResources.Create(mineDef == null ? def.buildCost : ((MineLevelDef)mineDef.levels[level]).buildCost);
	}

	/// <summary>
	/// What building the item on the clan's carrier costs the clan.
	/// </summary>
	public static PlayerResources GetClanBuildCost(MapItemDef def) {
		return PlayerResources.Create(def.buildCost);
	}

	/// <summary>
	/// What upgrading the clan's item from the level costs the clan; null at the top level.
	/// </summary>
	public static PlayerResources GetClanUpgradeCost(MapItemDef def, int level) {
		UpgradeDef upgrade = def.levels[level].upgrade;
		return PlayerResources.Create(upgrade == null ? null : upgrade.cost);
	}

	/// <summary>
	/// A limited chest is on offer from its startTime for duration ms.
	/// </summary>
	public static bool IsAvailable(this ChestLimitedDef limited, double time) {
		return time >= limited.startTime && time < limited.startTime + limited.duration;
	}

	private static int PerSecond(UnitDefBase def, int amount) {
		int cycle = def.burst.GetValueOrDefault() > 0 && def.burstReload.GetValueOrDefault() > 0 ? def.burstReload.Value : def.attackTime;
		return cycle > 0 ? amount * 1000 / cycle : 0;
	}
}
