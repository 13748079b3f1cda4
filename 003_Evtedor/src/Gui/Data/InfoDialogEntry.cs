/*
 * Builds the stat rows shown in an info dialog for units, actions and mines, at a given level,
 * from their definition data. The static Create picks a subclass from the runtime type of the
 * definition. InfoDialogActionEntry.Create and InfoDialogUnitEntry.Create then pick a further
 * subclass from the definition id. Each subclass's GetDetails adds its own rows and then appends
 * the rows of its base class. Hero skill bonuses are read once, in the constructors, from the
 * player's squads and live heroes, and are stored per hero name. When showIncrease is set, rows
 * show deltas to the next level and are left out when the stat does not improve.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Models;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Data
{
	public abstract partial class InfoDialogEntry
	{
		/// <summary>
		/// Callback that performs an upgrade; it receives the DefId and the two flags passed to
		/// StartUpgrade.
		/// </summary>
		protected Action<string, bool, bool> StartUpgradeFunc;

		/// <summary>
		/// Returns the rows for the current Level; showIncrease switches rows to next-level deltas,
		/// and the second flag adds hero and perk bonus breakdowns.
		/// </summary>
		public abstract List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showHeroBonus);

		public InfoDialogEntry(string defId, string name, int level, string desc, string prefabId)
		{
			DefId = defId;
			Level = level;
			Name = name;
			Desc = desc;
			PrefabId = prefabId;
		}
		
		public string DefId { get; private set; }
		public string Name { get; private set; }
		public string Desc { get; private set; }
		public string PrefabId { get; private set; }
		public int Level { get; private set; }
		public int UpgradeDuration { get; private set; }
		public Dictionary<string, int> UpgradeCost { get; private set; }
		public RestrictionsDef UpgradeRestriction { get; private set; }

		/// <summary>
		/// Does nothing when no upgrade callback has been set, so entries built only for display
		/// can ignore it.
		/// </summary>
		public void StartUpgrade(bool instantly, bool spendReal)
		{
			if (StartUpgradeFunc != null)
			{
				StartUpgradeFunc(DefId, instantly, spendReal);
			}
		}

		/// <summary>
		/// Tries UnitDef, then ActionDef, then MineDef, by type check; any other definition object
		/// gives null, so callers must handle a null entry.
		/// </summary>
		public static InfoDialogEntry Create(object def, string defId, int level, int squadId, DefData defs, Evtedor.SharedLogic.ISharedLogic logic = null)
		{
			var unitDef = def as UnitDef;
			if (unitDef != null)
			{
				return InfoDialogUnitEntry.Create(unitDef, defId, level, squadId, logic);
			}
			var actionDef = def as ActionDef;
			if (actionDef != null)
			{
				return InfoDialogActionEntry.Create(actionDef, defId, level, defs, logic);
			}
			var mineDef = def as MineDef;
			if (mineDef != null)
			{
				return new InfoDialogMineEntry(mineDef, defId, level, logic);
			}
			
			return null;
		}

		/// <summary>
		/// Chooses what goes in the increase slot of a row. A level increase wins: with
		/// upgradeIncrease 40 the result is formatter(40), and any bonus is ignored. Otherwise a
		/// bonus total above zero, or a clan bonus above zero, gives a SkillIncreaseData holding
		/// the per-hero breakdown. With neither, the result is null and the row shows no increase.
		/// </summary>
		protected InfoDetailsIncreaseData GetIncreaseData(
			int? upgradeIncrease, 
			float? bonusIncrease, 
			Func<float, string> formatter,
			float clanBonus = 0, 
			Dictionary<string, float> heroBonuses = null)
		{
			InfoDetailsIncreaseData incData = null;
			if (upgradeIncrease != null)
			{
				// The formatter returns a string, which is assigned straight to
				// InfoDetailsIncreaseData; that needs an implicit conversion from string.
				incData = formatter(upgradeIncrease.Value);	
			}
			else if ((bonusIncrease != null && bonusIncrease.Value > 0) || clanBonus > 0)
			{
				incData = new SkillIncreaseData(formatter(bonusIncrease.Value), clanBonus, heroBonuses, formatter);
			}
			
			return incData;
		}

		/// <summary>
		/// Entries are not rotatable unless a subclass overrides this; unit entries return true.
		/// </summary>
		public virtual bool Rotatable
		{
			get
			{
				return false;
			}
		}
		
		partial class InfoDialogActionEntry : InfoDialogEntry
		{
			protected readonly ActionDef _def;
			
			/// <summary>
			/// Static lookup from action id to a display kind, built on first use and shared by
			/// every instance. Several ids map to one kind: napalm and artillery both use the
			/// rockets entry, and freeze and smoke both use the plain duration entry.
			/// </summary>
			static Dictionary<string, int> _actionTypes;

			public static InfoDialogEntry Create(ActionDef def, string defId, int level, DefData defs, Evtedor.SharedLogic.ISharedLogic logic)
			{
				if (_actionTypes == null)
				{
					_actionTypes = new Dictionary<string, int>(8)
					{
						{"medkit", 0},
						{"napalm", 1},
						{"artillery", 1},
						{"flare", 2},
						{"freeze", 3},
						{"smoke", 3},
						{"enrage", 4},
						{"paratroops", 5}
					};
				}
				
				int type;
				// A null id, or an id not in the table, falls through to the generic action entry,
				// which shows only the experience row.
				if (defId != null && _actionTypes.TryGetValue(defId, out type))
				{
					switch (type)
					{
						// medkit
						case 0:
							return new InfoDialogMedkitEntry(def, defId, level, logic);

						// rockets
						case 1:
							return new InfoDialogRocketsEntry(def, defId, level, logic);

						// flare
						case 2:
							return new InfoDialogFlareEntry(def, defId, level, logic);

						// freeze, smoke
						case 3:
							return new InfoDialogTimeEntry(def, defId, level, logic);
						
						// enrage
						case 4:
							return new InfoDialogEnrageEntry(def, defId, level, logic);
						
						// parathroops
						case 5:
							return new InfoDialogParatroopsEntry(def, defId, level, defs, logic);
					}
				}
				return new InfoDialogActionEntry(def, defId, level, logic);
			}

			/// <summary>
			/// Bottom of every action entry's chain of rows: it adds only the experience row, and
			/// only in increase mode. The experience value comes from the current level's upgrade
			/// block.
			/// </summary>
			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				var curLevelDef = _def.levels[Level];
				
				if (showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), curLevelDef.upgrade.exp.ToString()));
				}
				
				return details;
			}
			
			/// <summary>
			/// Gathers, per hero name, the power of each living hero's skill that multiplies the
			/// given stat of this action. It scans all of the player's squads, not one squad. It
			/// returns an empty dictionary when logic or the player's data is absent.
			/// </summary>
			protected Dictionary<string, float> GetSkillStatIncreases(Evtedor.SharedLogic.ISharedLogic logic, string stat)
			{
				var heroBonuses = new Dictionary<string, float>();
				
				if (logic != null && logic.Data.self != null)
				{
					foreach (var squad in logic.Data.self.squads.Values)
					{
						if (squad.heroId == null)
						{
							continue;
						}

						var hero = logic.Data.self.heroes[squad.heroId];
						// Heroes whose death time is still in the future give no bonus.
						if (hero.deathEndTime != null && hero.deathEndTime > logic.TimeProvider.GetTime())
						{
							continue;
						}

						var heroDef = logic.Defs.heroes[squad.heroId];
						string skillId = heroDef.skillId;

						var abilMultSkillDef = logic.Defs.heroSkills[skillId].effect.abilMultBoost;
						if(abilMultSkillDef != null)
						{
							// An abil of null means the skill boosts every action; otherwise it
							// must match this entry's DefId.
							if (abilMultSkillDef.abil == null || abilMultSkillDef.abil == DefId)
							{
								if (abilMultSkillDef.stat == stat)
								{
									int fusionCounter = hero.fusionCounter ?? 0;
									double incVal = logic.Queries.CalculateSkillPower(skillId, fusionCounter);
									// Hero names must be unique here, because Dictionary.Add
									// throws on a repeated key.
									heroBonuses.Add(heroDef.name, (float)incVal);
								}
							}
						}
					}
				}

				return heroBonuses;
			}
		}

		class InfoDialogEnrageEntry : InfoDialogTimeEntry
		{
			public InfoDialogEnrageEntry(
				ActionDef def, 
				string defId, 
				int level, 
				Evtedor.SharedLogic.ISharedLogic logic) 
				: base (def, defId, level, logic)
			{
			}

			/// <summary>
			/// The speedup rows come first and are always shown, even in increase mode; the
			/// duration row and the experience row from the base classes follow them.
			/// </summary>
			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				// A missing speedup value displays as "+0%", because GetValueOrDefault yields 0.
				details.Add(new ItemDetailsEntry(Locale.TryGet("move_speedup"), "speed", "+" + _def.moveSpeedup.GetValueOrDefault() + "%", Locale.TryGet("tooltip_move_speedup")));
				details.Add(new ItemDetailsEntry(Locale.TryGet("shot_speedup"), "damage", "+" + _def.shotSpeedup.GetValueOrDefault() + "%", Locale.TryGet("tooltip_shot_speedup")));

				details.AddRange(base.GetDetails(showIncrease, showBonus));
				
				return details;
			}
		}

		class InfoDialogFlareEntry : InfoDialogTimeEntry
		{
			readonly Dictionary<string, float> _skillCooldownDecreases;

			public InfoDialogFlareEntry(
				ActionDef def, 
				string defId, 
				int level, 
				Evtedor.SharedLogic.ISharedLogic logic) 
				: base (def, defId, level, logic)
			{
				// Cooldown skill values are fetched once, at construction, so the rows reflect
				// hero state as it was when the entry was made.
				_skillCooldownDecreases = GetSkillStatIncreases(logic, "cooldown");
			}

			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				var curLevelDef = _def.levels[Level];
				// On the last level the next level is the current one, so every delta is zero and
				// the row is hidden in increase mode.
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];
				
				if (curLevelDef.cooldown != null)
				{
					var cooldown = curLevelDef.cooldown.Value;
					int? cooldownInc = null;
					if (showIncrease)
					{
						// A cooldown gets better by going down, so the increase is current minus
						// next. For example, 20000 ms now and 18000 ms next gives 2000, which is
						// shown as a decrease.
						cooldownInc = cooldown - nextLevelDef.cooldown.Value;
					}
				
					if (!showIncrease || cooldownInc > 0)
					{
						int? cooldownBonusInc = null;
						Dictionary<string, float> heroBonuses = null;
						if (showBonus)
						{
							// Math.Abs makes the bonus positive whatever the sign of the skill
							// values. For example, a cooldown of 20000 ms and a sum of 0.1 or -0.1
							// both give 2000. The int cast truncates before Abs is applied.
							cooldownBonusInc = Math.Abs((int)(cooldown * _skillCooldownDecreases.Sum(c => c.Value)));
							heroBonuses = _skillCooldownDecreases.ToDictionary(c => c.Key, c => (float)Math.Abs((int)(cooldown * c.Value)));
						}

						var incData = GetIncreaseData(cooldownInc, cooldownBonusInc, FormatIncrease, 0, heroBonuses);
						details.Add(new ItemDetailsEntry(Locale.TryGet("cooldown"), "cooldown", Converter.MsToFormatedString(cooldown), Locale.TryGet("tooltip_cooldown"), incData));
					}
				}

				details.AddRange(base.GetDetails(showIncrease, showBonus));
				
				return details;
			}
			
			string FormatIncrease(float inc)
			{
				// Prefixes a minus sign because cooldown gains are reductions in time; the value
				// is truncated to whole milliseconds before formatting.
				return "-" + Converter.MsToFormatedString((int)inc);
			}
		}

		class InfoDialogMedkitEntry : InfoDialogTimeEntry
		{
			readonly Dictionary<string, float> _skillHealingIncreases;

			public InfoDialogMedkitEntry(
				ActionDef def,
				string defId,
				int level,
				Evtedor.SharedLogic.ISharedLogic logic)
				: base (def, defId, level, logic)
			{
				// Healing is stored in the level's damage field, so hero skills that boost
				// "damage" are the ones that boost medkit healing.
				_skillHealingIncreases = GetSkillStatIncreases(logic, "damage");
			}

			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				var curLevelDef = _def.levels[Level];
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];
				
				// In increase mode the row appears only if the next level heals more.
				var healing = curLevelDef.damage;
				if(!showIncrease || nextLevelDef.damage - healing > 0)
				{
					int? healingInc = null;
					if (showIncrease)
					{
						healingInc = nextLevelDef.damage - healing;
					}
					
					float? healingBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						// The bonus is the current healing times the sum of the hero multipliers.
						// For example, healing 100 with multipliers 0.1 and 0.2 gives 30.
						healingBonusInc = healing * _skillHealingIncreases.Sum(h => h.Value);
						heroBonuses = _skillHealingIncreases.ToDictionary(h => h.Key, h => healing * h.Value);
					}
					
					var incData = GetIncreaseData(healingInc, healingBonusInc, Formatter.SmartRound, 0, heroBonuses);
					details.Add(new ItemDetailsEntry(Locale.TryGet("heal_per_second"), "health", Formatter.SplitNumber(healing), Locale.TryGet("tooltip_healing"), incData));
				}

				details.AddRange(base.GetDetails(showIncrease, showBonus));
	
				return details;
			}
		}

		partial class InfoDialogMineEntry : InfoDialogEntry
		{
			MineDef _def;

			/// <summary>
			/// Mines show a damage row, plus the experience row in increase mode; they have no hero
			/// or perk bonuses.
			/// </summary>
			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();

				var curLevelDef = _def.levels[Level] as MineLevelDef;
				// Level entries are cast to MineLevelDef to read damage and the upgrade data.
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1] as MineLevelDef;

				var damage = curLevelDef.damage;
				var damageInc = nextLevelDef.damage - damage;
				// In increase mode the increase slot gets the formatted damage delta; otherwise it
				// is null.
				if(!showIncrease || damageInc > 0)
					details.Add(new ItemDetailsEntry(Locale.TryGet("damage"), "damage", Formatter.SplitNumber(damage), Locale.TryGet("tooltip_damage"), 
						showIncrease ? Formatter.SplitNumber(damageInc) : null));

				if (showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), curLevelDef.upgrade.exp.ToString()));
				}
				
				return details;
			}
		}

		class InfoDialogNurseEntry : InfoDialogUnitEntry
		{
			readonly Dictionary<string, float> _skillHealingIncreases;
			
			public InfoDialogNurseEntry(
				UnitDef def,
				string defId,
				int level,
				int squadId,
				Evtedor.SharedLogic.ISharedLogic logic)
				: base(def, defId, level, squadId, logic)
			{
				// Nurses use the "heal" stat for their own healing multipliers. Damage multipliers
				// come from the base unit entry.
				_skillHealingIncreases = GetSkillStatIncrease(logic, "heal", squadId);
			}
			
			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				var curLevelDef = _def.levels[Level];
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];

				var health = GetHealthDetails(curLevelDef, nextLevelDef, showIncrease, showBonus);
				if(health != null)
					details.Add(health);

				var oldDps = DefTools.CalculateDPS(_def, Level);
				// The DPS and HPS deltas compare the next level with the current one, or the
				// current with itself on the last level, which gives zero.
				var dpsInc = DefTools.CalculateDPS(_def, Level >= (_def.levels.Length - 1) ? Level : Level + 1) - oldDps;

				var oldHps = DefTools.CalculateHPS(_def, Level);
				var hpsInc = DefTools.CalculateHPS(_def, Level >= (_def.levels.Length - 1) ? Level : Level + 1) - oldHps;

				// The combined damage/heal row is shown in increase mode only if DPS rises; a rise
				// in HPS alone does not show it.
				if(!showIncrease || dpsInc > 0)
				{
					float dpsBonusInc = oldDps * _skillDamageIncreases.Sum(d => d.Value);
					// The heal perk is looked up by DefId and scales the current HPS; it is added
					// only to the healing bonus.
					float healPerkBonus = oldHps * (float)_logic.Queries.GetPerksValue("UnitHeal", DefId);
					float healBonusInc = oldHps * _skillHealingIncreases.Sum(h => h.Value) + healPerkBonus;
					InfoDetailsIncreaseData incData = null;
					
					if (showIncrease)
					{
						// In increase mode the slot holds a "dps/hps" string of the two deltas,
						// and any bonuses are not shown.
						incData = Formatter.SmartRound(dpsInc) + "/" + Formatter.SmartRound(hpsInc);
					}
					else if (showBonus)
					{
						if (dpsBonusInc > 0 || healBonusInc > 0)
						{
							// The first loop lists every damage-boosting hero, with that hero's
							// heal value or 0; the second lists every healing hero, with that
							// hero's damage value or 0. TryGetValue leaves the out value at 0 when
							// the name is missing.
							var heroBonuses = new List<KeyValuePair<string, string>>();
							foreach (var dpsSkillInc in _skillDamageIncreases)
							{
								float healSkillInc = 0;
								_skillHealingIncreases.TryGetValue(dpsSkillInc.Key, out healSkillInc);
								heroBonuses.Add(new KeyValuePair<string, string>(dpsSkillInc.Key, Formatter.SmartRound(oldDps * dpsSkillInc.Value) + "/" + Formatter.SmartRound(oldHps * healSkillInc)));
							}
							foreach (var healSkillInc in _skillHealingIncreases)
							{
								float dpsSkillInc = 0;
								_skillDamageIncreases.TryGetValue(healSkillInc.Key, out dpsSkillInc);
								heroBonuses.Add(new KeyValuePair<string, string>(healSkillInc.Key, Formatter.SmartRound(oldDps * dpsSkillInc) + "/" + Formatter.SmartRound(oldHps * healSkillInc.Value)));
							}

							// The second argument carries the perk part in the same "dps/hps"
							// shape; the damage side is always 0 because no damage perk is applied
							// here.
							incData = new SkillIncreaseData(Formatter.SmartRound(dpsBonusInc) + "/" + Formatter.SmartRound(healBonusInc), Formatter.SmartRound(0) + "/" + Formatter.SmartRound(healPerkBonus), heroBonuses);
						}
					}

					// The tooltip gets the raw per-hit damage and heal, with the attack time
					// converted from milliseconds to seconds.
					var damageTooltip = Locale.TryGet("tooltip_damage_per_second_nurse", curLevelDef.damage, curLevelDef.heal, Formatter.FloatToString(_def.attackTime / 1000f), string.Empty, string.Empty);
					details.Add(new ItemDetailsEntry(
						Locale.TryGet("damage") + "/" + Locale.TryGet("heal_per_second"), 
						"damage", 
						Formatter.SplitNumber(oldDps) + "/" + Formatter.SplitNumber(oldHps), 
						damageTooltip, 
						incData));
				}
				
				var trainDuration = curLevelDef.trainDuration;
				var trainDurationInc = nextLevelDef.trainDuration - trainDuration;
				if(!showIncrease || trainDurationInc > 0)
					details.Add(new ItemDetailsEntry(
						Locale.TryGet("train_duration"), 
						"time", 
						Converter.MsToFormatedString(trainDuration, false), 
						Locale.TryGet("tooltip_train_duration"), 
						showIncrease ? Formatter.SplitNumber(trainDurationInc) : null));
				

				// Gold is read out of each level's buy cost. In increase mode the row appears only
				// if the next level costs more, and the shown delta is next minus current.
				var goldCost = PlayerResources.Create(curLevelDef.buyCost).GetResource("gold");
				var goldCostInc = PlayerResources.Create(nextLevelDef.buyCost).GetResource("gold");
				if(!showIncrease || goldCostInc > goldCost)
					details.Add(new ItemDetailsEntry(Locale.TryGet("train_price"), "gold", Formatter.SplitNumber(goldCost), Locale.TryGet("tooltip_train_cost"), 
						showIncrease ? Formatter.SplitNumber(goldCostInc - goldCost) : null));

				// Static traits (space, speed, range) appear only in the normal view, because they
				// have no per-level delta.
				if (!showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("required_space"), "capacity", _def.requiredSpace.ToString(), Locale.TryGet("tooltip_unit_capacity")));

					details.Add(new ItemDetailsEntry(Locale.TryGet("movement_speed"), "speed", Locale.TryGet(Converter.SpeedToString(_def.moveSpeed)), Locale.TryGet("tooltip_speed")));
					details.Add(new ItemDetailsEntry(Locale.TryGet("attack_range"), "range", Locale.TryGet(Converter.AttackRangeToString(_def.attackRange)), Locale.TryGet("tooltip_attack_range")));
				}
				
				if (showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), curLevelDef.upgrade.exp.ToString()));
				}

				return details;
			}
		}
		
		class InfoDialogParatroopsEntry : InfoDialogActionEntry
		{
			private readonly UnitDef _unitDef;
			
			/// <summary>
			/// Extra paratrooper counts from hero skills, per hero name, filled in the constructor.
			/// </summary>
			private readonly Dictionary<string, int> _skillCountIncreases = new Dictionary<string, int>();
			
			public InfoDialogParatroopsEntry(
				ActionDef def, 
				string defId, 
				int level, 
				DefData defs, 
				Evtedor.SharedLogic.ISharedLogic logic) 
				: base (def, defId, level, logic)
			{
				// The dropped unit's definition is optional; without it, only the count and
				// experience rows are produced.
				if(!string.IsNullOrEmpty(def.unit) && defs.units.ContainsKey(def.unit))
				{
					_unitDef = defs.units[def.unit];
				}

				if (logic != null && logic.Data.self != null)
				{
					// The same scan as GetSkillStatIncreases, but it reads the additive boost, and
					// only for the "paratroops" stat.
					foreach (var squad in logic.Data.self.squads.Values)
					{
						if (squad.heroId == null)
						{
							continue;
						}

						var hero = logic.Data.self.heroes[squad.heroId];
						if (hero.deathEndTime != null && hero.deathEndTime > logic.TimeProvider.GetTime())
						{
							continue;
						}

						var heroDef = logic.Defs.heroes[squad.heroId];
						string skillId = heroDef.skillId;

						var abilAddSkillDef = logic.Defs.heroSkills[skillId].effect.abilAddBoost;
						if(abilAddSkillDef != null)
						{
							if (abilAddSkillDef.abil == null || abilAddSkillDef.abil == DefId)
							{
								if (abilAddSkillDef.stat == "paratroops")
								{
									int fusionCounter = hero.fusionCounter ?? 0;
									// Skill power is truncated to a whole number of troops.
									int incVal = (int)logic.Queries.CalculateSkillPower(skillId, fusionCounter);
									_skillCountIncreases.Add(heroDef.name, incVal);
								}
							}
						}
					}
				}
			}

			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();

				// The count is read with .Value, so each level of this action must define a count.
				var unitPerLevelCount = _def.levels[Level].count.Value;
				var nextUnitPerLevelCount = Level < (_def.levels.Length - 1) ? _def.levels[Level + 1].count.Value : unitPerLevelCount;

				int? unitCountInc = null;
				if (showIncrease)
				{
					unitCountInc = nextUnitPerLevelCount - unitPerLevelCount;
				}

				if (!showIncrease || unitCountInc > 0)
				{
					float? unitCountBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						// The bonus is the plain sum of the per-hero additions, with no scaling by
						// the base count.
						unitCountBonusInc = (float)_skillCountIncreases.Sum(c => c.Value);
						heroBonuses = _skillCountIncreases.ToDictionary(c => c.Key, c => (float)c.Value);
					}

					// Counts are formatted as whole numbers, so the float from GetIncreaseData is
					// cast back to int.
					var incData = GetIncreaseData(unitCountInc, unitCountBonusInc, inc => Formatter.SplitNumber((int)inc), 0, heroBonuses);
					details.Add(new ItemDetailsEntry(Locale.TryGet("paratroops_count"), "paratroops", unitPerLevelCount.ToString(), Locale.TryGet("tooltip_paratroops_count"), incData));
				}

				if (_unitDef != null)
				{
					// The dropped unit's stats are taken at the action's own level index, so the
					// two level tables share indexes.
					var unitLevelDef = _unitDef.levels[Level];
					var nextUnitLevelDef = Level >= (_def.levels.Length - 1) ? unitLevelDef : _unitDef.levels[Level + 1];
					
					var unitHealthInc = nextUnitLevelDef.health - unitLevelDef.health;
					if(!showIncrease || unitHealthInc > 0)
					{
						details.Add(new ItemDetailsEntry(
							Locale.TryGet("health"), 
							"health", 
							unitLevelDef.health.ToString(), 
							Locale.TryGet("tooltip_unit_health"), 
							showIncrease ? Formatter.SplitNumber(unitHealthInc) : null));
					}
					
					var unitDps = DefTools.CalculateDPS(_unitDef, Level);
					// The last-level check uses the action's level count, so at its top level the
					// DPS delta is zero.
					var unitNextDps = Level >= (_def.levels.Length - 1) ? unitDps : DefTools.CalculateDPS(_unitDef, Level + 1);
					var unitDpsInc = unitNextDps - unitDps;
					if(!showIncrease || unitDpsInc > 0)
					{
						details.Add(new ItemDetailsEntry(
							Locale.TryGet("damage_per_second"), 
							"damage", 
							unitDps.ToString(), 
							Locale.TryGet("tooltip_damage_per_second", unitDps.ToString(), Formatter.FloatToString(_unitDef.attackTime / 1000f), string.Empty), 
							showIncrease ? Formatter.SplitNumber(unitDpsInc) : null));
					}
				}

				details.AddRange(base.GetDetails(showIncrease, showBonus));

				return details;
			}
		}

		class InfoDialogRocketsEntry : InfoDialogActionEntry
		{
			Dictionary<string, float> _skillDamageIncreases;
			
			public InfoDialogRocketsEntry(
				ActionDef def,
				string defId,
				int level,
				Evtedor.SharedLogic.ISharedLogic logic) 
				: base (def, defId, level, logic)
			{
				_skillDamageIncreases = GetSkillStatIncreases(logic, "damage");
			}

			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();
				
				var curLevelDef = _def.levels[Level];
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];
				
				// Total damage is per-hit damage times the number of projectiles, with a null
				// count treated as 1. For example, 50 times 4 gives 200, and a next level of 60
				// times 4 gives an increase of 40.
				var damage = curLevelDef.damage * (curLevelDef.count ?? 1);
				int? damageInc = null;
				if (showIncrease)
				{
					damageInc = (nextLevelDef.damage * (nextLevelDef.count ?? 1)) - damage;
				}
				
				if (!showIncrease || damageInc > 0)
				{
					var damageTooltip = Locale.TryGet("tooltip_damage");
					// Multi-shot levels get a burst tooltip showing per-hit damage and count
					// instead of the plain damage tooltip.
					if (curLevelDef.count != null && curLevelDef.count > 1)
					{
						damageTooltip = Locale.TryGet("tooltip_damage_burst", curLevelDef.damage, curLevelDef.count.Value);
					}
					
					float? damageBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						// The hero bonus scales the total burst damage, not the per-hit value.
						damageBonusInc = damage * _skillDamageIncreases.Sum(d => d.Value);
						heroBonuses = _skillDamageIncreases.ToDictionary(d => d.Key, d => damage * d.Value);
					}
				
					var incData = GetIncreaseData(damageInc, damageBonusInc, Formatter.SmartRound, 0, heroBonuses);
					details.Add(new ItemDetailsEntry(Locale.TryGet("damage"), "damage", Formatter.SplitNumber(damage), damageTooltip, incData));
				}
				
				details.AddRange(base.GetDetails(showIncrease, showBonus));
				
				return details;
			}
		}
		
		class InfoDialogTimeEntry : InfoDialogActionEntry
		{
			readonly Dictionary<string, float> _skillDurationIncreases;
			
			public InfoDialogTimeEntry(
				ActionDef def, 
				string defId, 
				int level, 
				Evtedor.SharedLogic.ISharedLogic logic) 
				: base (def, defId, level, logic)
			{
				// Duration multipliers are shared by freeze, smoke, flare, medkit and enrage,
				// since these all derive from this class.
				_skillDurationIncreases = GetSkillStatIncreases(logic, "duration");
			}

			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();

				var curLevelDef = _def.levels[Level];
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];
				
				var duration = curLevelDef.duration;
				int? durationInc = null;
				if (showIncrease)
				{
					durationInc = nextLevelDef.duration - duration;
				}
				
				if (!showIncrease || durationInc > 0)
				{
					float? durationBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						var skillDurationInc = _skillDurationIncreases.Sum(d => d.Value);
						// The bonus total is rounded to whole milliseconds, while the per-hero
						// values are not rounded. For example, 8000 ms times a sum of 0.25 gives
						// 2000.
						durationBonusInc = Mathf.RoundToInt(duration * skillDurationInc);
						heroBonuses = _skillDurationIncreases.ToDictionary(d => d.Key, d => duration * d.Value);
					}
					
					// Increases are in milliseconds and are shown in seconds. inc is a float, so
					// 2000 becomes 2 without integer truncation.
					var incData = GetIncreaseData(durationInc, durationBonusInc, inc => Formatter.SmartRound(inc / 1000), 0, heroBonuses);
					details.Add(new ItemDetailsEntry(Locale.TryGet("duration"), "time", Converter.MsToFormatedString(duration), 
						Locale.TryGet("tooltip_duration"), incData));
				}
				
				details.AddRange(base.GetDetails(showIncrease, showBonus));
				
				return details;
			}
		}
		
		partial class InfoDialogUnitEntry : InfoDialogEntry
		{
			protected readonly Dictionary<string, float> _skillDamageIncreases;
			protected readonly Dictionary<string, float> _skillHealthIncreases;

			protected UnitDef _def;
			protected Evtedor.SharedLogic.ISharedLogic _logic;

			/// <summary>
			/// Only the "nurse" id gets a specialised entry; every other unit id uses the generic
			/// unit entry.
			/// </summary>
			public static InfoDialogEntry Create(UnitDef def, string defId, int level, int squadId, Evtedor.SharedLogic.ISharedLogic logic)
			{
				switch (defId)
				{
					case "nurse":
						return new InfoDialogNurseEntry(def, defId, level, squadId, logic);
					
					default:
						return new InfoDialogUnitEntry(def, defId, level, squadId, logic);
				}
			}

			/// <summary>
			/// Builds the health row, or returns null when the row is hidden. The caller adds it
			/// only if it is not null.
			/// </summary>
			protected ItemDetailsEntry GetHealthDetails(UnitLevelDef levelDef, UnitLevelDef nextLevelDef, bool showIncrease, bool showBonus)
			{
				var health = levelDef.health;
				int? healthInc = null;
				if (showIncrease)
				{
					healthInc = nextLevelDef.health - health;
				}
				
				// The health perk is looked up by the unit definition's name and scales the
				// current health. For example, health 1000 and a perk value of 0.1 give 100.
				var healthPerkBonus = health * (float)_logic.Queries.GetPerksValue(GamePerkType.UnitHealth.ToString(), _def.name);
				// A positive perk bonus keeps the row visible in increase mode even when the next
				// level adds no health.
				if (!showIncrease || (healthInc != null && healthInc.Value > 0) || healthPerkBonus > 0)
				{
					float? healthBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						// The bonus combines the hero multipliers and the perk. For example,
						// health 1000, a skill sum of 0.2 and a perk of 100 give 300.
						healthBonusInc = health * _skillHealthIncreases.Sum(h => h.Value) + healthPerkBonus;
						heroBonuses = _skillHealthIncreases.ToDictionary(inc => inc.Key, inc => health * inc.Value);
					}
					else
					{
						// Without showBonus the perk is zeroed, so GetIncreaseData does not get a
						// clan bonus to display.
						healthPerkBonus = 0;
					}
					
					var incData = GetIncreaseData(healthInc, healthBonusInc, Formatter.SmartRound, healthPerkBonus, heroBonuses);
					return new ItemDetailsEntry(Locale.TryGet("health"), "health", Formatter.SplitNumber(health), Locale.TryGet("tooltip_unit_health"), incData);
				}
				return null;
			}
			
			public override List<ItemDetailsEntry> GetDetails(bool showIncrease, bool showBonus)
			{
				var details = new List<ItemDetailsEntry>();

				var curLevelDef = _def.levels[Level];
				var nextLevelDef = Level >= (_def.levels.Length - 1) ? curLevelDef : _def.levels[Level + 1];
				
				var health = GetHealthDetails(curLevelDef, nextLevelDef, showIncrease, showBonus);
				if(health != null)
					details.Add(health);

				// DPS comes from DefTools for the current level; the delta uses the next level, or
				// the same level at the top, which gives zero.
				var damage = DefTools.CalculateDPS(_def, Level);
				int? damageInc = null;
				if (showIncrease)
				{
					damageInc = DefTools.CalculateDPS(_def, Level >= (_def.levels.Length - 1) ? Level : Level + 1) - damage;
				}
				
				// The damage row follows the same pattern as the health row: a positive perk value
				// forces the row visible, and the perk counts only when showBonus is set.
				var damagePerkBonus = damage * (float)_logic.Queries.GetPerksValue(GamePerkType.UnitDamage.ToString(), _def.name);
				if (!showIncrease || (damageInc != null && damageInc.Value > 0) || damagePerkBonus > 0)
				{
					float? damageBonusInc = null;
					Dictionary<string, float> heroBonuses = null;
					if (showBonus)
					{
						damageBonusInc = damage * _skillDamageIncreases.Sum(d => d.Value) + damagePerkBonus;
						heroBonuses = _skillDamageIncreases.ToDictionary(inc => inc.Key, inc => inc.Value * damage);
					}
					else
					{
						damagePerkBonus = 0;
					}
					
					var incData = GetIncreaseData(damageInc, damageBonusInc, Formatter.SmartRound, damagePerkBonus, heroBonuses);
					
					var damageTooltip = string.Empty;
					// Burst units describe per-hit damage, burst size and reload, in seconds.
					// Other units describe per-hit damage and attack time, also converted from
					// milliseconds to seconds.
					if (_def.burst != null)
					{
						damageTooltip = Locale.TryGet("tooltip_damage_per_second_burst", curLevelDef.damage, _def.burst.Value, Formatter.FloatToString(_def.burstReload.Value / 1000f), string.Empty);
					}
					else
					{
						damageTooltip = Locale.TryGet("tooltip_damage_per_second", curLevelDef.damage, Formatter.FloatToString(_def.attackTime / 1000f), string.Empty);
					}

					details.Add(new ItemDetailsEntry(Locale.TryGet("damage_per_second"), "damage", Formatter.SplitNumber(damage), damageTooltip, incData));
				}
				
				var trainDuration = curLevelDef.trainDuration;
				var trainDurationInc = nextLevelDef.trainDuration - trainDuration;
				if(!showIncrease || trainDurationInc > 0)
					details.Add(new ItemDetailsEntry(Locale.TryGet("train_duration"), "time", Converter.MsToFormatedString(trainDuration, false), Locale.TryGet("tooltip_train_duration"), 
						showIncrease ? Formatter.SplitNumber(trainDurationInc) : null));
				
				var goldCost = PlayerResources.Create(curLevelDef.buyCost).GetResource("gold");
				var goldCostInc = PlayerResources.Create(nextLevelDef.buyCost).GetResource("gold");
				// In increase mode the gold row appears only when the next level costs more.
				if(!showIncrease || goldCostInc > goldCost)
					details.Add(new ItemDetailsEntry(Locale.TryGet("train_price"), "gold", Formatter.SplitNumber(goldCost), Locale.TryGet("tooltip_train_cost"), 
						showIncrease ? Formatter.SplitNumber(goldCostInc - goldCost) : null));

				if (!showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("required_space"), "capacity", _def.requiredSpace.ToString(), Locale.TryGet("tooltip_unit_capacity")));

					details.Add(new ItemDetailsEntry(Locale.TryGet("movement_speed"), "speed", Locale.TryGet(Converter.SpeedToString(_def.moveSpeed)), Locale.TryGet("tooltip_speed")));
					details.Add(new ItemDetailsEntry(Locale.TryGet("attack_range"), "range", Locale.TryGet(Converter.AttackRangeToString(_def.attackRange)), Locale.TryGet("tooltip_attack_range")));
				}

				if (showIncrease)
				{
					details.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null, Locale.TryGet("tooltip_experience"), curLevelDef.upgrade.exp.ToString()));
				}
				return details;
			}

			/// <summary>
			/// Unit entries allow rotation, unlike the base default.
			/// </summary>
			public override bool Rotatable 
			{
				get 
				{
					return true;
				}
			}
			
			/// <summary>
			/// Returns the unit-boost multiplier of the single hero leading squadId, keyed by hero
			/// name. The result is empty if the squad is missing, has no hero, holds other units,
			/// or its hero is dead.
			/// </summary>
			protected Dictionary<string, float> GetSkillStatIncrease(Evtedor.SharedLogic.ISharedLogic logic, string stat, int squadId)
			{
				var incVal = new Dictionary<string, float>();
				
				if (logic != null &&
				    logic.Data.self != null && logic.Data.self.squads.ContainsKey(squadId))
				{
					var squad = logic.Data.self.squads[squadId];
					// The squad's units must be this entry's definition, so a hero only boosts the
					// unit type in their own squad.
					if (squad.heroId != null && squad.units.defId == DefId)
					{
						var hero = logic.Data.self.heroes[squad.heroId];
						if (hero.deathEndTime != null && hero.deathEndTime > logic.TimeProvider.GetTime())
						{
							return incVal;
						}

						var heroDef = logic.Defs.heroes[squad.heroId];
						string skillId = heroDef.skillId;

						var unitBoostSkillDef = logic.Defs.heroSkills[skillId].effect.unitBoost;
						if(unitBoostSkillDef != null)
						{
							// A unitId of null means the skill boosts any unit type; otherwise it
							// must equal DefId.
							if (unitBoostSkillDef.unitId == null || unitBoostSkillDef.unitId == DefId)
							{
								if (unitBoostSkillDef.stat == stat)
								{
									int fusionCounter = hero.fusionCounter ?? 0;
									double skillPower = logic.Queries.CalculateSkillPower(skillId, fusionCounter);
									
									incVal.Add(heroDef.name, (float)skillPower);
								}
							}
						}
					}
				}
				return incVal;
			}
		}
	}
}
