/*
 * Turns the dynamic game data held in a Context into the typed battle model and serializes it as a
 * replay string. convertBattleReplay is the entry path. It reads the map items, the current
 * location and the own squads from context.storage. It builds static Defs through doConvertDefs
 * (maps, actions, map objects, units, heroes, hero skills and perk skills) and a starting
 * InitState through doConvertState (energy, action levels, object, squad, hero and perk state,
 * flag icons). convertBattleReplayBase then writes the state version and both parts, together with
 * the action list and the duration. Helpers read raw dynamic objects through the haxe runtime
 * reflection calls and throw a wrapped HaxeException when a required storage or defs value is
 * null.
 */
using System;

using evtedor.battle.skills;
using haxe.lang;

namespace evtedor {
	/// <summary>
	/// Holds no fields and every method is static, so the class is used only as a set of conversion
	/// functions that share nothing between calls.
	/// </summary>
	public class BattleConverter {
		public BattleConverter() {
		}

		/// <summary>
		/// Builds the static definitions for one fight. mapItems and squads come from the caller,
		/// while action levels (self.actions) and unit levels (self.units) are read from storage
		/// and must be present, otherwise a wrapped exception is thrown and no Defs is returned.
		/// The stored actions object feeds both the action table and the table of units that
		/// actions spawn.
		/// </summary>
		public static evtedor.battle.Defs doConvertDefs(Context context, object mapItems, string location, object squads) {
			evtedor.battle.Defs defs = new evtedor.battle.Defs();
			defs.maps = evtedor.BattleConverter.convertMapDefs(context, location);
			object actions = context.storage._get(new global::haxe.root.Array(new object[]{"self", "actions"}));
			object actions1;
			if (actions != null) {
				actions1 = actions;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:29: characters 22-62)");
			}
			// actionDefs is read once and shared by the action table and the unit table, because
			// units spawned by actions are found through the unit field of their action
			// definition.
			object actionDefs = context.defs._get(new global::haxe.root.Array(new object[]{"actions"}));
			defs.actions = evtedor.BattleConverter.convertActionDefs(actions1, actionDefs);
			// Map objects take their level from each placed map item and their static data from
			// defs.mapItems, keyed by the item's defId.
			defs.objects = evtedor.BattleConverter.convertItemDefs(mapItems, context.defs._get(new global::haxe.root.Array(new object[]{"mapItems"})));
			object heroes = context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			object unitLevels = context.storage._get(new global::haxe.root.Array(new object[]{"self", "units"}));
			object unitLevels1;
			if (unitLevels != null) {
				unitLevels1 = unitLevels;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:37: characters 45-83)");
			}
			defs.units = evtedor.BattleConverter.convertUnitDefs(squads, unitLevels1, actions1, context.defs._get(new global::haxe.root.Array(new object[]{"units"})), actionDefs);
			defs.heroes = evtedor.BattleConverter.convertHeroDefs(squads, mapItems, heroes);
			// Hero skills are put into defs.skills first; perk skills are added to that same map
			// on the next line, so this assignment must come before convertPerksToSkills.
			defs.skills = evtedor.BattleConverter.convertHeroSkills(squads, mapItems, heroes, context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills"})));
			// convertPerksToSkills changes defs.skills in place and returns the same map, so its
			// return value is not needed here.
			evtedor.BattleConverter.convertPerksToSkills(defs.skills, context.defs._get(new global::haxe.root.Array(new object[]{"perks"})));
			return defs;
		}

		/// <summary>
		/// Builds the starting state of a battle. seed is fixed at 0 and mapId is the location id
		/// passed in. applyDamageState only decides whether map objects take their starting health
		/// from a stored damage state. Storage must hold self.actions and self.player.energy, and
		/// any flag id that is set must have an icon in defs; each missing value throws.
		/// </summary>
		public static evtedor.battle.InitState doConvertState(Context context, object mapItems, global::haxe.lang.Function getHeroes, string location, object squads, bool applyDamageState) {
			evtedor.battle.InitState initState = new evtedor.battle.InitState();
			initState.seed = 0;
			initState.mapId = location;
			initState.energy = evtedor.BattleConverter.convertEnegryState(context);
			object actions = context.storage._get(new global::haxe.root.Array(new object[]{"self", "actions"}));
			global::haxe.ds.StringMap levels;
			// Only each action code and its level are kept here, unlike the full ActionDef table;
			// a stored entry {level: 2} under code x becomes the map entry x → 2.
			if (actions != null) {
				global::haxe.ds.StringMap actions1 = new global::haxe.ds.StringMap();
				{
					int _g = 0;
					global::haxe.root.Array _g1 = haxe.root.Reflect.fields(actions);
					while (_g < _g1.length) {
						string code = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						// The level is read as a number and truncated to an int before being boxed
						// into the map.
						actions1.@set(code, ((object) (((int) (global::haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(actions, code), "level", 1919096196, true)) )) ));
					}
				}
				levels = actions1;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:68: characters 44-84)");
			}
			initState.actions = levels;
			initState.objects = evtedor.BattleConverter.convertObjectsState(mapItems, context.defs._get(new global::haxe.root.Array(new object[]{"mapItems"})), applyDamageState);
			object heros = context.storage._get(new global::haxe.root.Array(new object[]{"self", "heroes"}));
			// A missing self.heroes is replaced with an empty dynamic object, so squad conversion
			// still runs when the player has no hero data.
			initState.squads = evtedor.BattleConverter.convertSquadsState(squads, heros != null ? heros : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}), context);
			// getHeroes decides which heroes appear; convertHeroesState only supplies the callback
			// that turns each reported hero into state.
			initState.heroes = evtedor.BattleConverter.convertHeroesState(getHeroes, context);
			initState.attackerPerks = evtedor.BattleConverter.convertAttackerPerksState(context);
			initState.defenderPerks = evtedor.BattleConverter.convertDefenderPerksState(context);
			// The attacker flag comes from the own player and the defender flag from the owner;
			// both follow the same rule below.
			string attackFlagId = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "flagId"})));
			string attackFlagIcon = null;
			// With no flag id the icon is an empty string, but a flag id whose defs.flags entry
			// has no icon throws.
			if ( ! (object.ReferenceEquals(attackFlagId, null)) ) {
				string value = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"flags", attackFlagId, "icon"})));
				if ( ! (object.ReferenceEquals(value, null)) ) {
					attackFlagIcon = value;
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:74: characters 106-149)");
				}
			} else {
				attackFlagIcon = string.Empty;
			}
			initState.attackFlagIcon = attackFlagIcon;
			string defenceFlagId = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array(new object[]{"owner", "player", "flagId"})));
			string defenceFlagIcon = null;
			// Same rule as for the attacker: no owner flag id gives an empty icon, an id without
			// an icon throws.
			if ( ! (object.ReferenceEquals(defenceFlagId, null)) ) {
				string value1 = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"flags", defenceFlagId, "icon"})));
				if ( ! (object.ReferenceEquals(value1, null)) ) {
					defenceFlagIcon = value1;
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:75: characters 108-151)");
				}
			} else {
				defenceFlagIcon = string.Empty;
			}
			initState.defenceFlagIcon = defenceFlagIcon;
			return initState;
		}

		/// <summary>
		/// Reports the defending owner's heroes that stand on the current map cell. map.id in
		/// storage is required. With no owner heroes nothing is reported. Heroes are visited in
		/// orderedKeys order, and only those whose mapId equals map.id and that have a mapItemId
		/// reach cb, as (heroId, hero data, map item cast to a hero place).
		/// </summary>
		public static void getStateHeroes(Context context, object mapItems, global::haxe.lang.Function cb) {
			string cellId = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array(new object[]{"map", "id"})));
			// The cell id is checked before the heroes are read, so a missing map id throws even
			// when the owner has no heroes.
			if (object.ReferenceEquals(cellId, null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:80: characters 23-57)");
			}
			object heroesData = context.storage._get(new global::haxe.root.Array(new object[]{"owner", "heroes"}));
			if ( ! (object.ReferenceEquals(heroesData, null)) ) {
				{
					int _g = 0;
					global::haxe.root.Array keys = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroesData);
					while (_g < keys.length) {
						string heroId = global::haxe.lang.Runtime.toString(keys.__get(_g));
						++_g;
						object hero = haxe.root.Reflect.field(heroesData, heroId);
						// The hasField checks come first, so heroes without mapId or mapItemId are
						// skipped instead of being read.
						if (haxe.root.Reflect.hasField(hero, "mapId") && string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "mapId", 52439447, true)), cellId) && haxe.root.Reflect.hasField(hero, "mapItemId")) {
							// mapItemId is converted to an int and back to a string before
							// indexing mapItems, so a stored 12 or 12.0 looks up the key "12".
							cb.__hx_invoke3_o(0.0, heroId, 0.0, hero, 0.0, evtedor.CastTools.to_HeroPlace(haxe.root.Reflect.field(mapItems, global::haxe.root.Std.@string(((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "mapItemId", 1810434954, true))) )))));
						}
					}
				}
			}
		}

		/// <summary>
		/// Entry point that turns the current battle in storage, plus the recorded action list and
		/// the duration, into a replay string. map.items and self.squads must exist in storage.
		/// Each of them is read twice, once for the definitions and once for the initial state, and
		/// the location is resolved twice through getCurrentLocation. Both halves therefore see the
		/// same inputs as long as storage does not change between the reads.
		/// </summary>
		public static string convertBattleReplay(Context context, global::haxe.root.Array actions, int duration) {
			object mapItems = context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			object mapItems1;
			if (mapItems != null) {
				mapItems1 = mapItems;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:14: characters 38-75)");
			}
			string location = evtedor.BattleConverter.getCurrentLocation(context);
			object squads = context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
			object squads1;
			if (squads != null) {
				squads1 = squads;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:14: characters 106-145)");
			}
			// Definitions are built first. doConvertState below reads the same storage paths on
			// its own.
			evtedor.battle.Defs defs = evtedor.BattleConverter.doConvertDefs(context, mapItems1, location, squads1);
			object mapItems2 = context.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			if (mapItems2 == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:46: characters 23-60)");
			}
			// The getHeroes function object captures the map items and the context. It is handed
			// to doConvertState, which passes it on to convertHeroesState.
			global::haxe.lang.Function getHeroes = new BattleConverter_convertBattleReplay_106__Fun(mapItems2, context);
			string location1 = evtedor.BattleConverter.getCurrentLocation(context);
			object squads2 = context.storage._get(new global::haxe.root.Array(new object[]{"self", "squads"}));
			object squads3;
			if (squads2 != null) {
				squads3 = squads2;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:47: characters 118-157)");
			}
			// Damage state is not applied here (false), so object health in the replay's starting
			// state keeps its default.
			return evtedor.BattleConverter.convertBattleReplayBase(actions, duration, defs, evtedor.BattleConverter.doConvertState(context, mapItems2, getHeroes, location1, squads3, false));
		}

		/// <summary>
		/// Serializes a replay through an OrderedSerializer in a fixed order: first the battle
		/// state format version, then one dynamic object that carries the starting state, the
		/// action list, the definitions and the duration. The same string is also logged with a
		/// "replay: " prefix before it is returned.
		/// </summary>
		public static string convertBattleReplayBase(global::haxe.root.Array actions, int duration, evtedor.battle.Defs defs, evtedor.battle.InitState state) {
			OrderedSerializer s = new OrderedSerializer();
			s.serialize(((object) (evtedor.battle.State.VERSION) ));
			// Duration goes into the dynamic object's numeric slots as a double, while state,
			// actions and defs go into its object slots.
			s.serialize(((object) (new global::haxe.lang.DynamicObject(new int[]{67859985, 767223738, 1114002190}, new object[]{state, actions, defs}, new int[]{344854356}, new double[]{duration})) ));
			string result = s.toString();
			global::haxe.Log.trace.__hx_invoke2_o(0.0, ((string) (haxe.lang.Runtime.concat("replay: ", result)) ), 0.0, ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"convertBattleReplayBase", "evtedor.BattleConverter", "BattleConverter.hx"}, new int[]{1981972957}, new double[]{(((double) (121) ))})) ));
			return result;
		}

		/// <summary>
		/// Chooses the location id for the battle. It starts from self.primaryLocation, which must
		/// be set. If a current battle exists and its first reflected field is cellId, the location
		/// comes from the global map instead. The cell definition and the player's open-cell entry
		/// for that id are then both required. The open cell's playerMapId decides whether
		/// cell.location.player or cell.location.npc is used.
		/// </summary>
		public static string getCurrentLocation(Context context) {
			string locationId = global::haxe.lang.Runtime.toString(context.storage._get(new global::haxe.root.Array(new object[]{"self", "primaryLocation"})));
			string location;
			if ( ! (object.ReferenceEquals(locationId, null)) ) {
				location = locationId;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:129: characters 23-71)");
			}
			object battle = context.storage._get(new global::haxe.root.Array(new object[]{"self", "currentBattle"}));
			bool tmp;
			if ( ! (object.ReferenceEquals(battle, null)) ) {
				// Only the first field name is compared, so a battle object whose cellId is not
				// listed first keeps the primary location.
				tmp = string.Equals(global::haxe.lang.Runtime.toString(haxe.root.Reflect.fields(battle).__get(0)), "cellId");
			} else {
				tmp = false;
			}
			if (tmp) {
				string cellId = haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(battle, "cellId", 75664925, true));
				object cell = context.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", cellId}));
				// Both the static cell definition and the player's open-cell record must exist for
				// a battle on a global map cell; either one missing throws.
				if (cell == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:133: characters 31-82)");
				}
				object openCell = context.storage._get(new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId}));
				if (openCell == null) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:134: characters 35-94)");
				}
				// An open cell with playerMapId picks the player location key, any other open cell
				// the npc key. For example {playerMapId: ...} selects location.player.
				string locationKey = ((bool) ((haxe.root.Reflect.hasField(openCell, "playerMapId") ? true : false)) ) ? "player" : "npc";
				object tmp1 = null;
				// A cell definition without a location field throws a missing-field exception
				// instead of falling back to the primary location.
				if (haxe.root.Reflect.hasField(cell, "location")) {
					tmp1 = global::haxe.lang.Runtime.getField(cell, "location", 1699114549, true);
				} else {
					throw global::haxe.lang.HaxeException.wrap("Field \"location\" is missing");
				}
				location = global::haxe.lang.Runtime.toString(haxe.root.Reflect.field(tmp1, locationKey));
			}
			return location;
		}

		/// <summary>
		/// Builds one ActionDef per action code the player owns, using the definition under the
		/// same code in actionDefs and the stored level. deployMark and retreat are then added at
		/// level 0 when the player does not own them, so every returned map contains those two
		/// codes.
		/// </summary>
		public static global::haxe.ds.StringMap convertActionDefs(object actions, object actionDefs) {
			global::haxe.ds.StringMap defs = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(actions);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					defs.@set(fld, evtedor.BattleConverter.convertActionDef(haxe.root.Reflect.field(actionDefs, fld), ((int) (global::haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(actions, fld), "level", 1919096196, true)) )));
				}
			}
			// An owned deployMark or retreat keeps its stored level; only a missing one is filled
			// in at level 0.
			if ( ! ((bool)(defs.exists("deployMark"))) ) {
				defs.@set("deployMark", evtedor.BattleConverter.convertActionDef(global::haxe.lang.Runtime.getField(actionDefs, "deployMark", 666759636, false), 0));
			}
			if ( ! ((bool)(defs.exists("retreat"))) ) {
				defs.@set("retreat", evtedor.BattleConverter.convertActionDef(global::haxe.lang.Runtime.getField(actionDefs, "retreat", 2092755271, false), 0));
			}
			return defs;
		}

		/// <summary>
		/// Copies one action definition into an ActionDef at one level. delay, spread, period and
		/// range are read without a presence check. Optional rangeUnits defaults to 0, while unit,
		/// moveSpeedup and shotSpeedup are left untouched when absent.
		/// </summary>
		public static evtedor.battle.ActionDef convertActionDef(object def, int level) {
			evtedor.battle.ActionDef actionState = new evtedor.battle.ActionDef();
			// cost and costInc are scaled by 100, the factor convertEnegryState applies to energy,
			// so costs and energy compare directly. A cost of 3 is stored as 300.
			actionState.cost = ((int) (global::haxe.lang.Runtime.getField_f(def, "cost", 1103412813, true)) ) * 100;
			actionState.costInc = ((int) (global::haxe.lang.Runtime.getField_f(def, "costInc", 2053321873, true)) ) * 100;
			actionState.delay = ((int) (global::haxe.lang.Runtime.getField_f(def, "delay", 1462163331, true)) );
			actionState.spread = ((int) (global::haxe.lang.Runtime.getField_f(def, "spread", 1133691507, true)) );
			actionState.period = ((int) (global::haxe.lang.Runtime.getField_f(def, "period", 991650049, true)) );
			actionState.range = ((int) (global::haxe.lang.Runtime.getField_f(def, "range", 1679795645, true)) );
			if (haxe.root.Reflect.hasField(def, "unit")) {
				actionState.unit = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "unit", 1302973060, true));
			}
			actionState.rangeUnits = (haxe.root.Reflect.hasField(def, "rangeUnits") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(def, "rangeUnits", 2039629426, true)))) : 0);
			if (haxe.root.Reflect.hasField(def, "moveSpeedup")) {
				actionState.moveSpeedup = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(def, "moveSpeedup", 958424721, true))) );
			}
			if (haxe.root.Reflect.hasField(def, "shotSpeedup")) {
				actionState.shotSpeedup = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(def, "shotSpeedup", 296252360, true))) );
			}
			if (haxe.root.Reflect.hasField(def, "levels")) {
				global::haxe.root.Array levels = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(def, "levels", 609205871, true)));
				// Only the requested level is stored, keyed by its index. Level 1 of a three-entry
				// levels array gives a map with the single key 1. A level at or past the array
				// length, or a missing levels field, leaves levels unset.
				if (level < levels.length) {
					actionState.levels = new global::haxe.ds.IntMap();
					((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@set(level, new evtedor.battle.ActionLevelDef());
					((evtedor.battle.ActionLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@get(level)) ))).duration = ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(level), "duration", 344854356, true)) );
					((evtedor.battle.ActionLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@get(level)) ))).damage = ((int) (global::haxe.lang.Runtime.getField_f(levels.__get(level), "damage", 501518447, true)) );
					evtedor.battle.ActionLevelDef l = ((evtedor.battle.ActionLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@get(level)) )));
					object obj = levels.__get(level);
					// count defaults to 0. cooldown and cooldownInc are set only when the level
					// entry has them.
					l.count = (haxe.root.Reflect.hasField(obj, "count") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(obj, "count", 1248019663, true)))) : 0);
					object obj1 = levels.__get(level);
					if (haxe.root.Reflect.hasField(obj1, "cooldown")) {
						int cooldown = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(obj1, "cooldown", 2040679339, true))) );
						((evtedor.battle.ActionLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@get(level)) ))).cooldown = ((int) (cooldown) );
					}
					object obj2 = levels.__get(level);
					if (haxe.root.Reflect.hasField(obj2, "cooldownInc")) {
						int cooldownInc = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(obj2, "cooldownInc", 1004393971, true))) );
						((evtedor.battle.ActionLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (actionState.levels) ))).@get(level)) ))).cooldownInc = ((int) (cooldownInc) );
					}
				}
			}
			return actionState;
		}

		/// <summary>
		/// Produces a map table holding one MapDef, keyed by the given location id.
		/// </summary>
		public static global::haxe.ds.StringMap convertMapDefs(Context context, string location) {
			object locationDef = context.defs._get(new global::haxe.root.Array(new object[]{"locations", location}));
			// The location definition and the deploy definition named by its deployType must both
			// exist in defs, or a wrapped exception is thrown.
			if (locationDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:191: characters 21-65)");
			}
			object deployDef = context.defs._get(new global::haxe.root.Array(new object[]{"deploy", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(locationDef, "deployType", 745579649, true))}));
			if (deployDef == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:192: characters 21-71)");
			}
			global::haxe.ds.StringMap defs = new global::haxe.ds.StringMap();
			evtedor.battle.MapDef def = new evtedor.battle.MapDef();
			// deployTransport is the deploy definition's defaultType. selfdeployed lists the units
			// that the deploy definition maps to None.
			def.deployTransport = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(deployDef, "defaultType", 516418587, true));
			def.selfdeployed = evtedor.BattleConverter.getSelfdeployedUnits(deployDef);
			// battleContour is one vertex list and becomes a single contour.
			def.contour = evtedor.BattleConverter.convertContourDef(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(locationDef, "battleContour", 424616834, true))));
			// wasteland is an empty contour array, built from an empty list.
			def.wasteland = evtedor.BattleConverter.convertContourDefList(new global::haxe.root.Array(new object[]{}));
			// Deploy zones are a list of vertex lists, so each zone becomes its own contour.
			def.deploy = evtedor.BattleConverter.convertContourDefList(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(locationDef, "deploy", 1837295143, true))));
			def.terrainType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(locationDef, "terrainType", 1966229775, true));
			def.prefab = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(locationDef, "prefabId", 1744026495, true));
			defs.@set(location, def);
			return defs;
		}

		/// <summary>
		/// Builds one MapObjectDef per distinct defId among the placed map items, with levels for
		/// the levels present on the map. Items whose definition has battleType None convert to
		/// null and are skipped. When a later item shares a defId with one already converted, only
		/// its level entries are merged into the first def. Two items of one def at levels 1 and 3
		/// give a single def whose levels map has keys 1 and 3. Its other fields come from the
		/// first item converted.
		/// </summary>
		public static global::haxe.ds.StringMap convertItemDefs(object mapItems, object mapItemDefs) {
			global::haxe.ds.StringMap itemDefs = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(mapItems);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object mapItem = haxe.root.Reflect.field(mapItems, fld);
					evtedor.battle.MapObjectDef itemDef = evtedor.BattleConverter.convertMapItemDef(haxe.root.Reflect.field(mapItemDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))), ((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) ));
					// A null def means battleType None; such items get no definition, and
					// convertObjectsState leaves them out too.
					if (object.ReferenceEquals(itemDef, null)) {
						continue;
					}
					if (((bool)(itemDefs.exists(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))))) ) {
						evtedor.BattleConverter.mergeMapItems(((evtedor.battle.MapObjectDef)(((object) (itemDefs.@get(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))))) )), itemDef);
					} else {
						itemDefs.@set(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)), itemDef);
					}
				}
			}
			return itemDefs;
		}

		/// <summary>
		/// Copies every level entry of mapItem2 into the levels map of mapItem1, overwriting any
		/// entry at the same level; all other fields of mapItem1 stay as they are. Both levels maps
		/// come from convertLevels, which returns a map even when it is empty, so there is always a
		/// map to iterate. The key iterator is driven through dynamic hasNext and next calls.
		/// </summary>
		public static void mergeMapItems(evtedor.battle.MapObjectDef mapItem1, evtedor.battle.MapObjectDef mapItem2) {
			object k = new global::haxe.ds._IntMap.IntMapKeyIterator(((global::haxe.ds.IntMap)(((object) (mapItem2.levels) ))));
			while (((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(k, "hasNext", 407283053, ((global::haxe.root.Array) (null) )))) )) {
				int k1 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(k, "next", 1224901875, ((global::haxe.root.Array) (null) )))) );
				((global::haxe.ds.IntMap)(((object) (mapItem1.levels) ))).@set(k1, ((evtedor.battle.MapObjectLevelDef)(((object) (((global::haxe.ds.IntMap)(((object) (mapItem2.levels) ))).@get(k1)) ))));
			}
		}

		/// <summary>
		/// Collects the unit definitions the battle can use. The first pass takes each squad that
		/// has a units entry and reads that entry as one unit record with a defId. The second pass
		/// adds the unit named by each owned action whose definition has a unit field, at that
		/// action's level. Both passes write by unit id, so a unit reached both ways ends up with
		/// the action's level.
		/// </summary>
		public static global::haxe.ds.StringMap convertUnitDefs(object squads, object units, object actions, object unitDefs, object actionDefs) {
			global::haxe.ds.StringMap defs = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(squads);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					// Squads without units, such as a squad holding only a hero, add nothing in
					// this pass.
					if ( ! (haxe.root.Reflect.hasField(haxe.root.Reflect.field(squads, fld), "units")) ) {
						continue;
					}
					object squad = haxe.root.Reflect.field(squads, fld);
					object tmp = null;
					if (haxe.root.Reflect.hasField(squad, "units")) {
						tmp = global::haxe.lang.Runtime.getField(squad, "units", 652700015, true);
					} else {
						throw global::haxe.lang.HaxeException.wrap("Field \"units\" is missing");
					}
					object unit = tmp;
					string unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true));
					// The level comes from the player's stored unit levels; a unit the player has
					// no entry for is converted at level 0.
					int level = ((bool) ((haxe.root.Reflect.hasField(units, unitId) ? true : false)) ) ? ((int) (global::haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(units, unitId), "level", 1919096196, true)) ) : 0;
					defs.@set(unitId, evtedor.BattleConverter.convertUnitDef(haxe.root.Reflect.field(unitDefs, unitId), level));
				}
			}
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(actions);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object actionDef = haxe.root.Reflect.field(actionDefs, fld);
					int level = ((int) (global::haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(actions, fld), "level", 1919096196, true)) );
					// Actions whose definition names no unit are skipped; the action level is read
					// before this check but used only for units.
					if ( ! (haxe.root.Reflect.hasField(actionDef, "unit")) ) {
						continue;
					}
					string unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(actionDef, "unit", 1302973060, true));
					defs.@set(unitId, evtedor.BattleConverter.convertUnitDef(haxe.root.Reflect.field(unitDefs, unitId), level));
				}
			}
			return defs;
		}

		/// <summary>
		/// Creates a UnitDef from a raw unit definition at one level. The levels map always exists,
		/// but it holds only the entry for unitLevel, and only when unitLevel is below the length
		/// of the definition's levels array; otherwise it stays empty.
		/// </summary>
		public static evtedor.battle.UnitDef convertUnitDef(object unitDef, int unitLevel) {
			evtedor.battle.UnitDef def = new evtedor.battle.UnitDef();
			evtedor.BattleConverter.setBaseUnitData(unitDef, def);
			def.levels = new global::haxe.ds.IntMap();
			if (unitLevel < ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).length) {
				evtedor.battle.UnitLevelDef l = new evtedor.battle.UnitLevelDef();
				l.health = ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(unitLevel), "health", 2097555612, true)) );
				l.damage = ((int) (global::haxe.lang.Runtime.getField_f(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(unitLevel), "damage", 501518447, true)) );
				object obj = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(unitDef, "levels", 609205871, true))).__get(unitLevel);
				// heal defaults to 0 when the level entry has none, while health and damage must
				// be present.
				l.heal = (haxe.root.Reflect.hasField(obj, "heal") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(obj, "heal", 1158359336, true)))) : 0);
				((global::haxe.ds.IntMap)(((object) (def.levels) ))).@set(unitLevel, ((object) (l) ));
			}
			return def;
		}

		/// <summary>
		/// Copies the stats that do not depend on level and are shared by ordinary units and
		/// heroes. prefabId, battleType, cellSize, moveSpeed, attackRange, attackTime and shotDelay
		/// are read without a presence check. attackRange becomes rangeMin, moveSpeed becomes speed
		/// and attackTime becomes period.
		/// </summary>
		public static void setBaseUnitData(object unitDef, evtedor.battle.UnitDef unit) {
			unit.prefab = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unitDef, "prefabId", 1744026495, true));
			unit.type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unitDef, "battleType", 1517674514, true));
			unit.cellSize = ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "cellSize", 460875651, true)) );
			unit.speed = ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "moveSpeed", 1060136630, true)) );
			unit.rangeMin = ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "attackRange", 198141141, true)) );
			// Each optional stat from here to spread defaults to 0 when the definition lacks it;
			// burst is stored as burstLength.
			unit.rangeMax = (haxe.root.Reflect.hasField(unitDef, "attackRangeMax") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "attackRangeMax", 636244175, true)))) : 0);
			unit.aggroRange = (haxe.root.Reflect.hasField(unitDef, "aggroRange") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "aggroRange", 471702047, true)))) : 0);
			unit.deployCost = (haxe.root.Reflect.hasField(unitDef, "deployCost") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "deployCost", 556560404, true)))) : 0);
			unit.period = ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "attackTime", 119764981, true)) );
			unit.shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(unitDef, "shotDelay", 1383671849, true)) );
			unit.projectileSpeed = (haxe.root.Reflect.hasField(unitDef, "projectileSpeed") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "projectileSpeed", 407925982, true)))) : 0);
			unit.damageRange = (haxe.root.Reflect.hasField(unitDef, "damageRange") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "damageRange", 1148949198, true)))) : 0);
			unit.damageDist = (haxe.root.Reflect.hasField(unitDef, "damageDist") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "damageDist", 707364725, true)))) : 0);
			unit.damageAngle = (haxe.root.Reflect.hasField(unitDef, "damageAngle") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "damageAngle", 54407396, true)))) : 0);
			unit.healRange = (haxe.root.Reflect.hasField(unitDef, "healRange") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "healRange", 712227701, true)))) : 0);
			unit.damageRangeUnit = (haxe.root.Reflect.hasField(unitDef, "damageRangeUnit") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "damageRangeUnit", 1941637234, true)))) : 0);
			unit.burstLength = (haxe.root.Reflect.hasField(unitDef, "burst") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "burst", 988919200, true)))) : 0);
			unit.burstReload = (haxe.root.Reflect.hasField(unitDef, "burstReload") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "burstReload", 1753576729, true)))) : 0);
			unit.spread = (haxe.root.Reflect.hasField(unitDef, "spread") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "spread", 1133691507, true)))) : 0);
			// These four are assigned only when present, so a missing value keeps whatever the
			// UnitDef already holds for that field.
			if (haxe.root.Reflect.hasField(unitDef, "targetSearchPeriod")) {
				unit.targetSearchPeriod = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "targetSearchPeriod", 1768449914, true))) );
			}
			if (haxe.root.Reflect.hasField(unitDef, "targetUpdatePeriod")) {
				unit.targetUpdatePeriod = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "targetUpdatePeriod", 82214107, true))) );
			}
			if (haxe.root.Reflect.hasField(unitDef, "hitHeal")) {
				unit.hitHeal = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "hitHeal", 1519436059, true))) );
			}
			if (haxe.root.Reflect.hasField(unitDef, "priority")) {
				unit.priority = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(unitDef, "priority", 993950564, true))) );
			}
		}

		/// <summary>
		/// Collects hero definitions for each hero that can take part: heroes leading own squads
		/// (squads with heroId) and heroes standing on map items that cast to a hero place. Both
		/// passes key by hero id and convert the same defs entry, so a hero seen twice just writes
		/// an equal result again.
		/// </summary>
		public static global::haxe.ds.StringMap convertHeroDefs(object squads, object mapItems, object heroes) {
			global::haxe.ds.StringMap defs = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(squads);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					if ( ! (haxe.root.Reflect.hasField(haxe.root.Reflect.field(squads, fld), "heroId")) ) {
						continue;
					}
					object squad = haxe.root.Reflect.field(squads, fld);
					string heroId;
					if (haxe.root.Reflect.hasField(squad, "heroId")) {
						heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true));
					} else {
						throw global::haxe.lang.HaxeException.wrap("Field \"heroId\" is missing");
					}
					defs.@set(heroId, evtedor.BattleConverter.convertHeroDef(haxe.root.Reflect.field(heroes, heroId)));
				}
			}
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(mapItems);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					// Map items for which as_HeroPlace yields null are skipped, so only hero
					// places contribute defender heroes.
					object item = evtedor.CastTools.as_HeroPlace(haxe.root.Reflect.field(mapItems, fld));
					if ( ! (object.ReferenceEquals(item, null)) ) {
						defs.@set(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "heroId", 138734197, true)), evtedor.BattleConverter.convertHeroDef(haxe.root.Reflect.field(heroes, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "heroId", 138734197, true)))));
					}
				}
			}
			return defs;
		}

		/// <summary>
		/// Builds a hero as a UnitDef with the base unit stats and isHero set.
		/// </summary>
		public static evtedor.battle.UnitDef convertHeroDef(object heroDef) {
			evtedor.battle.UnitDef def = new evtedor.battle.UnitDef();
			evtedor.BattleConverter.setBaseUnitData(heroDef, def);
			// squadSpeedPercent is scaled by 100 and truncated to an int, so 0.25 becomes 25; a
			// missing percent gives 0.
			def.squadSpeed = (int) (((haxe.root.Reflect.hasField(heroDef, "squadSpeedPercent") ? global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(heroDef, "squadSpeedPercent", 1082569688, true)) : 0.0)) * 100.0);
			def.isHero = true;
			return def;
		}

		/// <summary>
		/// Builds the levels map of a map object for a single level. If lvl lies within the data
		/// array, levelCreator makes the level object and the object's states are copied in. fn,
		/// when it is not null, then copies type-specific values from the raw level entry. A level
		/// past the array gives an empty map rather than null.
		/// </summary>
		public static global::haxe.ds.IntMap convertLevels<T>(global::haxe.root.Array d, int lvl, global::haxe.lang.Function levelCreator, global::haxe.lang.Function fn) {
			global::haxe.ds.IntMap levels = new global::haxe.ds.IntMap();
			if (lvl < d.length) {
				// The cast assumes levelCreator returns a T. T needs fields named prefab and
				// states, because both are written by name.
				T item = ((T)(levelCreator.__hx_invoke0_o()));
				object state = d.__get(lvl);
				// The idle state must exist in states, since its prefabId becomes the level's
				// default prefab.
				global::haxe.lang.Runtime.setField(((object) (item) ), "prefab", 783733380, ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(state, "states", 100391234, true), "idle"), "prefabId", 1744026495, true))) ));
				global::haxe.ds.StringMap states = new global::haxe.ds.StringMap();
				{
					int _g = 0;
					global::haxe.root.Array _g1 = haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(state, "states", 100391234, true));
					while (_g < _g1.length) {
						string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						object s = haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(state, "states", 100391234, true), fld);
						// Every named state becomes a MapObjectStateDef with its prefabId and an
						// extraPrefabId that is null when absent.
						states.@set(fld, new evtedor.battle.MapObjectStateDef(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "prefabId", 1744026495, true)), (haxe.root.Reflect.hasField(s, "extraPrefabId") ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "extraPrefabId", 196944431, true)) : default(string))));
					}
				}
				global::haxe.lang.Runtime.setField(((object) (item) ), "states", 100391234, ((object) (states) ));
				// fn receives the new level object and the raw level entry in that order, which
				// matches the (tgt, src) order of the copy helpers below.
				if (fn != null) {
					fn.__hx_invoke2_o(0.0, ((object) (item) ), 0.0, d.__get(lvl));
				}
				levels.@set(lvl, ((object) (item) ));
			}
			return levels;
		}

		/// <summary>
		/// Level callback that copies health and damage from the raw level entry; used for HQ,
		/// MachineGun, LaserGun, Mortar and Turret.
		/// </summary>
		public static void copyHealthAndDamage(evtedor.battle.MapObjectLevelDef tgt, object src) {
			tgt.health = ((int) (global::haxe.lang.Runtime.getField_f(src, "health", 2097555612, true)) );
			tgt.damage = ((int) (global::haxe.lang.Runtime.getField_f(src, "damage", 501518447, true)) );
		}

		/// <summary>
		/// Level callback for AcidGun, FlameGun and TeslaGun, whose levels also carry a duration.
		/// </summary>
		public static void copyHealthDamageAndDuration(evtedor.battle.MapObjectLevelDef tgt, object src) {
			tgt.health = ((int) (global::haxe.lang.Runtime.getField_f(src, "health", 2097555612, true)) );
			tgt.damage = ((int) (global::haxe.lang.Runtime.getField_f(src, "damage", 501518447, true)) );
			tgt.duration = ((int) (global::haxe.lang.Runtime.getField_f(src, "duration", 344854356, true)) );
		}

		/// <summary>
		/// Copies the stats that most towers share. minRange, maxRange, shotDelay, projectileSpeed,
		/// attackTime (stored as period) and damageRange are required, while damageDist,
		/// damageAngle and the three targeting values default to 0.
		/// </summary>
		public static void setCommonTowerProps(evtedor.battle.MapObjectDef tgt, object towerDef) {
			tgt.rangeMin = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "minRange", 1532433099, true)) );
			tgt.rangeMax = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "maxRange", 238876793, true)) );
			tgt.shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "shotDelay", 1383671849, true)) );
			tgt.projectileSpeed = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "projectileSpeed", 407925982, true)) );
			tgt.period = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "attackTime", 119764981, true)) );
			tgt.damageRange = ((int) (global::haxe.lang.Runtime.getField_f(towerDef, "damageRange", 1148949198, true)) );
			tgt.damageDist = (haxe.root.Reflect.hasField(towerDef, "damageDist") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(towerDef, "damageDist", 707364725, true)))) : 0);
			tgt.damageAngle = (haxe.root.Reflect.hasField(towerDef, "damageAngle") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(towerDef, "damageAngle", 54407396, true)))) : 0);
			tgt.targetSearchPeriod = (haxe.root.Reflect.hasField(towerDef, "targetSearchPeriod") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(towerDef, "targetSearchPeriod", 1768449914, true)))) : 0);
			tgt.targetUpdatePeriod = (haxe.root.Reflect.hasField(towerDef, "targetUpdatePeriod") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(towerDef, "targetUpdatePeriod", 82214107, true)))) : 0);
			tgt.targetThreshold = (haxe.root.Reflect.hasField(towerDef, "targetThreshold") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(towerDef, "targetThreshold", 425934362, true)))) : 0);
		}

		/// <summary>
		/// The levelCreator that convertMapItemDef passes to convertLevels by name through a
		/// Closure.
		/// </summary>
		public static evtedor.battle.MapObjectLevelDef createBattleLevelDef() {
			return new evtedor.battle.MapObjectLevelDef();
		}

		/// <summary>
		/// Converts one map item definition at one level, or returns null when its battleType is
		/// None so callers can skip that item. Common fields are type, size and an optional
		/// destroyedPrefab. The switch on battleType then chooses which extra stats are copied and
		/// which level callback convertLevels uses.
		/// </summary>
		public static evtedor.battle.MapObjectDef convertMapItemDef(object d, int level) {
			if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "battleType", 1517674514, true)), "None")) {
				return null;
			}
			evtedor.battle.MapObjectDef item = new evtedor.battle.MapObjectDef();
			item.type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "battleType", 1517674514, true));
			item.size = ((int) (global::haxe.lang.Runtime.getField_f(d, "size", 1280549057, true)) );
			if (haxe.root.Reflect.hasField(d, "destroyedPrefabId")) {
				item.destroyedPrefab = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "destroyedPrefabId", 1627238520, true));
			}
			string battleType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(d, "battleType", 1517674514, true));

			switch (battleType) {
			case "CarrierCleaner": {
					// CarrierCleaner levels use CarrierCleanerLevelDef. Its creator and callback
					// are function objects created on first use, stored in their static
					// __hx_current field and reused afterwards.
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.CarrierCleanerLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) ((global::haxe.lang.Runtime.refEq(BattleConverter_convertMapItemDef_392__Fun_0.__hx_current, default(object)) ? (BattleConverter_convertMapItemDef_392__Fun_0.__hx_current = new BattleConverter_convertMapItemDef_392__Fun_0()) : BattleConverter_convertMapItemDef_392__Fun_0.__hx_current)) ))), ((global::haxe.lang.Function)(((object) ((global::haxe.lang.Runtime.refEq(BattleConverter_convertMapItemDef_392__Fun.__hx_current, default(object)) ? (BattleConverter_convertMapItemDef_392__Fun.__hx_current = new BattleConverter_convertMapItemDef_392__Fun()) : BattleConverter_convertMapItemDef_392__Fun.__hx_current)) ))));
					break;
				}
			case "AcidGun":
			case "FlameGun": {
					// AcidGun and FlameGun share the common tower stats plus spread and
					// dotPercent, and their levels also carry duration.
					object tower = evtedor.CastTools.as_AcidGunDef(d);
					evtedor.BattleConverter.setCommonTowerProps(item, tower);
					item.spread = ((int) (global::haxe.lang.Runtime.getField_f(tower, "spread", 1133691507, true)) );
					item.dotPercent = ((int) (global::haxe.lang.Runtime.getField_f(tower, "dotPercent", 1154147132, true)) );
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(tower, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "copyHealthDamageAndDuration", 543666091)) ))));
					break;
				}
			case "HQ": {
					// HQ copies its own set of stats instead of calling setCommonTowerProps. It
					// adds spread and gunHealth and sets no damageDist or damageAngle.
					object hq = evtedor.CastTools.as_HeadquartersDef(d);
					item.rangeMin = ((int) (global::haxe.lang.Runtime.getField_f(hq, "minRange", 1532433099, true)) );
					item.rangeMax = ((int) (global::haxe.lang.Runtime.getField_f(hq, "maxRange", 238876793, true)) );
					item.shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(hq, "shotDelay", 1383671849, true)) );
					item.projectileSpeed = ((int) (global::haxe.lang.Runtime.getField_f(hq, "projectileSpeed", 407925982, true)) );
					item.period = ((int) (global::haxe.lang.Runtime.getField_f(hq, "attackTime", 119764981, true)) );
					item.damageRange = ((int) (global::haxe.lang.Runtime.getField_f(hq, "damageRange", 1148949198, true)) );
					item.spread = ((int) (global::haxe.lang.Runtime.getField_f(hq, "spread", 1133691507, true)) );
					item.gunHealth = ((int) (global::haxe.lang.Runtime.getField_f(hq, "gunHealth", 318966588, true)) );
					item.targetSearchPeriod = (haxe.root.Reflect.hasField(hq, "targetSearchPeriod") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hq, "targetSearchPeriod", 1768449914, true)))) : 0);
					item.targetUpdatePeriod = (haxe.root.Reflect.hasField(hq, "targetUpdatePeriod") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hq, "targetUpdatePeriod", 82214107, true)))) : 0);
					item.targetThreshold = (haxe.root.Reflect.hasField(hq, "targetThreshold") ? ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hq, "targetThreshold", 425934362, true)))) : 0);
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "copyHealthAndDamage", 1955118645)) ))));
					break;
				}
			case "MachineGun": {
					object tower = evtedor.CastTools.as_MachineGunDef(d);
					evtedor.BattleConverter.setCommonTowerProps(item, tower);
					item.spread = ((int) (global::haxe.lang.Runtime.getField_f(tower, "spread", 1133691507, true)) );
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "copyHealthAndDamage", 1955118645)) ))));
					break;
				}
			case "Mine": {
					// A mine has rangeMin 0; triggerRange serves as rangeMax and triggerPeriod as
					// period.
					object mine = evtedor.CastTools.as_MineDef(d);
					item.rangeMin = 0;
					item.rangeMax = ((int) (global::haxe.lang.Runtime.getField_f(mine, "triggerRange", 1656083813, true)) );
					item.damageRange = ((int) (global::haxe.lang.Runtime.getField_f(mine, "damageRange", 1148949198, true)) );
					item.period = ((int) (global::haxe.lang.Runtime.getField_f(mine, "triggerPeriod", 2146362457, true)) );
					item.shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(mine, "shotDelay", 1383671849, true)) );
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) ((global::haxe.lang.Runtime.refEq(BattleConverter_convertMapItemDef_448__Fun.__hx_current, default(object)) ? (BattleConverter_convertMapItemDef_448__Fun.__hx_current = new BattleConverter_convertMapItemDef_448__Fun()) : BattleConverter_convertMapItemDef_448__Fun.__hx_current)) ))));
					break;
				}
			case "Building":
			case "Outpost": {
					// Building and Outpost get no combat stats here, only levels filled by their
					// own cached callback.
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) ((global::haxe.lang.Runtime.refEq(BattleConverter_convertMapItemDef_396__Fun.__hx_current, default(object)) ? (BattleConverter_convertMapItemDef_396__Fun.__hx_current = new BattleConverter_convertMapItemDef_396__Fun()) : BattleConverter_convertMapItemDef_396__Fun.__hx_current)) ))));
					break;
				}
			case "RocketLauncher": {
					object tower = evtedor.CastTools.as_RocketLauncherDef(d);
					evtedor.BattleConverter.setCommonTowerProps(item, tower);
					// RocketLauncher adds burstReload to the common tower stats.
					item.burstReload = ((int) (global::haxe.lang.Runtime.getField_f(tower, "burstReload", 1753576729, true)) );
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) ((global::haxe.lang.Runtime.refEq(BattleConverter_convertMapItemDef_407__Fun.__hx_current, default(object)) ? (BattleConverter_convertMapItemDef_407__Fun.__hx_current = new BattleConverter_convertMapItemDef_407__Fun()) : BattleConverter_convertMapItemDef_407__Fun.__hx_current)) ))));
					break;
				}
			case "TeslaGun": {
					// TeslaGun uses only the common tower stats, but its levels also carry
					// duration.
					evtedor.BattleConverter.setCommonTowerProps(item, evtedor.CastTools.as_TeslaTowerDef(d));
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "copyHealthDamageAndDuration", 543666091)) ))));
					break;
				}
			case "LaserGun":
			case "Mortar":
			case "Turret": {
					// LaserGun, Mortar and Turret use the common tower stats and per-level health
					// and damage only.
					evtedor.BattleConverter.setCommonTowerProps(item, evtedor.CastTools.as_TowerDef(d));
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "copyHealthAndDamage", 1955118645)) ))));
					break;
				}
			default: {
					// Unknown battle types get levels with only prefab and state data, since no
					// callback is passed.
					item.levels = evtedor.BattleConverter.convertLevels<evtedor.battle.MapObjectLevelDef>(((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(d, "levels", 609205871, true))), level, ((global::haxe.lang.Function)(((object) (new global::haxe.lang.Closure(typeof(evtedor.BattleConverter), "createBattleLevelDef", 1754487829)) ))), null);
					break;
				}
			}

			return item;
		}

		/// <summary>
		/// Lists the unit ids in the deploy definition's units table whose value is the string
		/// None, in Reflect.fields order. With no units field the result is empty.
		/// </summary>
		public static global::haxe.root.Array getSelfdeployedUnits(object deployType) {
			global::haxe.root.Array units = new global::haxe.root.Array();
			if (haxe.root.Reflect.hasField(deployType, "units")) {
				object units1 = global::haxe.lang.Runtime.getField(deployType, "units", 652700015, true);
				{
					int _g = 0;
					global::haxe.root.Array _g1 = haxe.root.Reflect.fields(units1);
					while (_g < _g1.length) {
						string unitId = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						if (string.Equals(global::haxe.lang.Runtime.toString(haxe.root.Reflect.field(units1, unitId)), "None")) {
							units.push(((object) (unitId) ));
						}
					}
				}
			}
			return units;
		}

		/// <summary>
		/// Converts one vertex list into a ContourDef, keeping the vertex order and truncating each
		/// x and y to an int. An empty list gives a contour with no vertices.
		/// </summary>
		public static evtedor.battle.ContourDef convertContourDef(global::haxe.root.Array vertices) {
			evtedor.battle.ContourDef result = new evtedor.battle.ContourDef();
			result.verts = new global::haxe.root.Array();
			{
				int _g = 0;
				while (((int) (_g) < vertices.length)) {
					object vertex = vertices.__get(_g);
					++_g;
					// Vec2 is built with empty arguments, so its coordinates come only from the
					// two assignments below.
					evtedor.battle.Vec2 vert = new evtedor.battle.Vec2(default(object), default(object));
					vert.x = ((int) (global::haxe.lang.Runtime.getField_f(vertex, "x", 120, true)) );
					vert.y = ((int) (global::haxe.lang.Runtime.getField_f(vertex, "y", 121, true)) );
					result.verts.push(((object) (vert) ));
				}
			}
			return result;
		}

		/// <summary>
		/// Converts a list of vertex lists into a fixed-size ContourDef array, one contour per
		/// entry, with the same per-vertex steps as convertContourDef. An empty list gives a
		/// zero-length array, which is how wasteland is filled.
		/// </summary>
		public static evtedor.battle.ContourDef[] convertContourDefList(global::haxe.root.Array contours) {
			evtedor.battle.ContourDef[] result = new evtedor.battle.ContourDef[contours.length];
			{
				int _g1 = 0;
				int _g = contours.length;
				while (((int) (_g1) < (_g))) {
					int i = _g1++;
					evtedor.battle.ContourDef result1 = new evtedor.battle.ContourDef();
					result1.verts = new global::haxe.root.Array();
					{
						int _g2 = 0;
						global::haxe.root.Array arr = ((global::haxe.root.Array) (contours.__get(i)) );
						while (((int) (_g2) < arr.length)) {
							object vertex = arr.__get(_g2);
							++_g2;
							evtedor.battle.Vec2 vert = new evtedor.battle.Vec2(default(object), default(object));
							vert.x = ((int) (global::haxe.lang.Runtime.getField_f(vertex, "x", 120, true)) );
							vert.y = ((int) (global::haxe.lang.Runtime.getField_f(vertex, "y", 121, true)) );
							result1.verts.push(((object) (vert) ));
						}
					}
					result[i] = result1;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the starting state of each placed map object, in orderedKeys order. Each map item
		/// key must parse as an integer, which becomes the object id. Position, def id, level and
		/// the state's stateId are copied from the item.
		/// </summary>
		public static global::haxe.root.Array convertObjectsState(object items, object defs, bool applyDamageState) {
			global::haxe.root.Array objects = new global::haxe.root.Array();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object item = haxe.root.Reflect.field(items, fld);
					// Items whose definition has battleType None are left out, matching
					// convertItemDefs, so each object state has a definition to point to.
					if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(haxe.root.Reflect.field(defs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true))), "battleType", 1517674514, true)), "None")) {
						continue;
					}
					evtedor.battle.ObjectState itemState = new evtedor.battle.ObjectState();
					itemState.id = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(fld))) );
					itemState.x = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "x", 120, true)) );
					itemState.y = ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(item, "coords", 1216652318, true), "y", 121, true)) );
					itemState.def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true));
					itemState.level = ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) );
					itemState.state = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(item, "state", 67859985, true), "stateId", 912399436, true));
					// Health is set only when damage state is applied and the item has one; it
					// takes the stored startPercent, and otherwise keeps the ObjectState default.
					if (((bool)(applyDamageState)) && haxe.root.Reflect.hasField(item, "damageState")) {
						object tmp = null;
						if (haxe.root.Reflect.hasField(item, "damageState")) {
							tmp = global::haxe.lang.Runtime.getField(item, "damageState", 1684497186, true);
						} else {
							throw global::haxe.lang.HaxeException.wrap("Field \"damageState\" is missing");
						}
						itemState.health = ((int) (global::haxe.lang.Runtime.getField_f(tmp, "startPercent", 1787203203, true)) );
					}
					objects.push(((object) (itemState) ));
				}
			}
			return objects;
		}

		/// <summary>
		/// Collects hero state through a callback. getHeroes is invoked once with a function object
		/// that holds the hero definitions, the defender hero health modifier, the context and the
		/// result array. The array is returned right after getHeroes returns, so it contains what
		/// the callback added by then.
		/// </summary>
		public static global::haxe.root.Array convertHeroesState(global::haxe.lang.Function getHeroes, Context context) {
			global::haxe.root.Array heroesState = new global::haxe.root.Array();
			object heroDefs = context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			// The modifier is read from defs.commonVariables and handed to the callback, which
			// applies it per hero.
			double defenderHeroHealthModifier = global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "defenderHeroHealthModifier"})));
			getHeroes.__hx_invoke1_o(0.0, ((object) (new BattleConverter_convertHeroesState_523__Fun(((object)(heroDefs)), defenderHeroHealthModifier, context, heroesState)) ));
			return heroesState;
		}

		/// <summary>
		/// Builds the starting state of each own squad in orderedKeys order, with the map key
		/// parsed as the squad id. A squad that has units takes its defId, its count and the stored
		/// unit level. A squad is added to the result only when its isEmpty flag ends false.
		/// </summary>
		public static global::haxe.root.Array convertSquadsState(object squads, object heroes, Context context) {
			object heroDefs = context.defs._get(new global::haxe.root.Array(new object[]{"heroes"}));
			global::haxe.root.Array squadsState = new global::haxe.root.Array();
			object unitsState = context.storage._get(new global::haxe.root.Array(new object[]{"self", "units"}));
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(squads);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object squad = haxe.root.Reflect.field(squads, fld);
					// isEmpty is a one-element array, so the hero function object, which receives
					// the same array, can change the flag that decides below whether the squad is
					// kept.
					bool[] isEmpty = new bool[]{true};
					evtedor.battle.SquadState squadState = new evtedor.battle.SquadState();
					squadState.id = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(fld))) );
					if (haxe.root.Reflect.hasField(squad, "units")) {
						object unit = global::haxe.lang.Runtime.getField(squad, "units", 652700015, true);
						// A unit count of 0 or less marks the squad as empty, so a stored count of
						// 0 drops the squad unless the hero step clears the flag.
						isEmpty[0] = global::haxe.lang.Runtime.compare(((object) (((int) (global::haxe.lang.Runtime.getField_f(unit, "count", 1248019663, true)) )) ), ((object) (0) )) <= 0;
						squadState.def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true));
						squadState.count = ((int) (global::haxe.lang.Runtime.getField_f(unit, "count", 1248019663, true)) );
						int level = 0;
						// Level stays 0 when self.units is absent or has no entry for this unit.
						if (unitsState != null && haxe.root.Reflect.hasField(unitsState, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true)))) {
							level = ((int) (global::haxe.lang.Runtime.getField_f(haxe.root.Reflect.field(unitsState, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(unit, "defId", 1461859584, true))), "level", 1919096196, true)) );
						}
						squadState.level = level;
					}
					// The hero step runs only for squads with a heroId; a squad with neither units
					// nor a hero keeps isEmpty true and is dropped.
					if (haxe.root.Reflect.hasField(squad, "heroId")) {
						new BattleConverter_convertSquadsState_570__Fun(((bool[])(isEmpty)), ((object)(heroes)), ((object)(heroDefs)), context, ((evtedor.battle.SquadState)(squadState))).__hx_invoke1_o(0.0, ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true))) ));
					}
					if ( ! (isEmpty[0]) ) {
						squadsState.push(((object) (squadState) ));
					}
				}
			}
			return squadsState;
		}

		/// <summary>
		/// Builds a hero's skill state. skillId comes from the hero's definition in defs.heroes and
		/// must exist. power is computed by the heroes module from the hero data.
		/// </summary>
		public static evtedor.battle.HeroSkillState convertHeroSkill(object hero, Context context) {
			evtedor.battle.HeroSkillState skill = new evtedor.battle.HeroSkillState();
			string skillId = global::haxe.lang.Runtime.toString(context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "heroId", 138734197, true)), "skillId"})));
			if (skillId == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:603: characters 20-72)");
			}
			skill.def = skillId;
			skill.power = context.modules.heroes.convertHeroSkillPower(hero);
			return skill;
		}

		/// <summary>
		/// Collects skill definitions for the same heroes convertHeroDefs finds, from squads and
		/// from hero places, keyed by each hero's skillId. Heroes sharing a skill give one entry.
		/// The perk skills added later by convertPerksToSkills go into this same map.
		/// </summary>
		public static global::haxe.ds.StringMap convertHeroSkills(object squads, object mapItems, object heroes, object skillDefs) {
			global::haxe.ds.StringMap defs = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(squads);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					if ( ! (haxe.root.Reflect.hasField(haxe.root.Reflect.field(squads, fld), "heroId")) ) {
						continue;
					}
					object squad = haxe.root.Reflect.field(squads, fld);
					string heroId;
					if (haxe.root.Reflect.hasField(squad, "heroId")) {
						heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(squad, "heroId", 138734197, true));
					} else {
						throw global::haxe.lang.HaxeException.wrap("Field \"heroId\" is missing");
					}
					object hero = haxe.root.Reflect.field(heroes, heroId);
					// The skill id is read from the hero definition, and the matching skillDefs
					// entry is converted.
					defs.@set(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "skillId", 857480140, true)), global::evtedor.BattleConverter.convertHeroSkillDef(haxe.root.Reflect.field(skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "skillId", 857480140, true)))));
				}
			}
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root.Reflect.fields(mapItems);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object item = evtedor.CastTools.as_HeroPlace(haxe.root.Reflect.field(mapItems, fld));
					if ( ! (object.ReferenceEquals(item, null)) ) {
						object hero = haxe.root.Reflect.field(heroes, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "heroId", 138734197, true)));
						defs.@set(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "skillId", 857480140, true)), convertHeroSkillDef(haxe.root.Reflect.field(skillDefs, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "skillId", 857480140, true)))));
					}
				}
			}
			return defs;
		}

		/// <summary>
		/// Turns a skill definition into a typed SkillDef. The kind is the name of the first field
		/// of effect, and that field's value holds the parameters. Within a kind, stat selects the
		/// subclass. A stat outside the listed ones throws a not implemented exception, and an
		/// unknown kind returns a bare SkillDef with nothing set.
		/// </summary>
		public static evtedor.battle.skills.SkillDef convertHeroSkillDef(object skillDef) {
			object skillType = haxe.root.Reflect.fields(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true)).__get(0);
			switch (haxe.lang.Runtime.toString(skillType)) {
				case "abilAddBoost": {
					object skill = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "abilAddBoost", 622336102, true);
					global::evtedor.battle.skills.AbilBoostCount result = null;
					// abilAddBoost supports only the paratroops stat, which becomes an
					// AbilBoostCount.
					if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "stat", 1281090516, true)), "paratroops")) {
						result = new global::evtedor.battle.skills.AbilBoostCount();
					} else {
						throw global::haxe.lang.HaxeException.wrap("not implemented");
					}

					// abil is optional; when it is absent the boost keeps its default abil.
					if (haxe.root.Reflect.hasField(skill, "abil")) {
						result.abil = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "abil", 1080584964, true));
					}
					return result;
				}
				case "abilMultBoost": {
					object skill = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "abilMultBoost", 1629511023, true);
					global::evtedor.battle.skills.AbilBoost result = null;
					// abilMultBoost accepts cooldown, damage and duration; the chosen subclass
					// gets abil in the same way as above.
					switch (haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "stat", 1281090516, true))) {
						case "cooldown": {
							result = new global::evtedor.battle.skills.AbilBoostCooldown();
							break;
						}
						case "damage": {
							result = new global::evtedor.battle.skills.AbilBoostDamage();
							break;
						}
						case "duration": {
							result = new global::evtedor.battle.skills.AbilBoostDuration();
							break;
						}
						default: {
							throw global::haxe.lang.HaxeException.wrap("not implemented");
						}
					}

					if (haxe.root.Reflect.hasField(skill, "abil")) {
						result.abil = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "abil", 1080584964, true));
					}
					return result;
				}
				case "explodeOnDeathBoost": {
					object skill = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "explodeOnDeathBoost", 1938023119, true);
					global::evtedor.battle.skills.ExplodeOnDeath result = new global::evtedor.battle.skills.ExplodeOnDeath();
					// range is optional for explodeOnDeathBoost and is left at its default when
					// absent.
					if (haxe.root.Reflect.hasField(skill, "range")) {
						result.range = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(skill, "range", 1679795645, true))) );
					}
					return result;
				}
				case "rangeBuildingBoost": {
					object skill = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "rangeBuildingBoost", 1528064018, true);
					global::evtedor.battle.skills.BuildingBoost result = null;
					switch (haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "stat", 1281090516, true))) {
						case "attackSpeed": {
							result = new global::evtedor.battle.skills.BuildingBoostAttackSpeed();
							break;
						}
						case "damage": {
							result = new global::evtedor.battle.skills.BuildingBoostDamage();
							break;
						}
						case "duration": {
							result = new global::evtedor.battle.skills.BuildingBoostDuration();
							break;
						}
						case "health": {
							result = new global::evtedor.battle.skills.BuildingBoostHealth();
							break;
						}
						default: {
							throw global::haxe.lang.HaxeException.wrap("not implemented");
						}
					}

					// radius is required for building boosts; battleType and defId, when present,
					// set type and def.
					result.radius = ((int) (global::haxe.lang.Runtime.getField_f(skill, "radius", 821481554, true)) );
					if (haxe.root.Reflect.hasField(skill, "battleType")) {
						result.type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "battleType", 1517674514, true));
					}
					if (haxe.root.Reflect.hasField(skill, "defId")) {
						result.def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "defId", 1461859584, true));
					}
					return result;
				}
				case "unitBoost": {
					object skill = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(skillDef, "effect", 1621318289, true), "unitBoost", 903556607, true);
					global::evtedor.battle.skills.UnitBoost result = null;
					// The seven unit stats each map to their own UnitBoost subclass; moveSpeed
					// maps to UnitBoostSpeed.
					switch (haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "stat", 1281090516, true))) {
						case "attackSpeed": {
							result = new global::evtedor.battle.skills.UnitBoostAttackSpeed();
							break;
						}
						case "damage": {
							result = new global::evtedor.battle.skills.UnitBoostDamage();
							break;
						}
						case "energyGain": {
							result = new global::evtedor.battle.skills.UnitBoostEnergyGain();
							break;
						}
						case "heal": {
							result = new global::evtedor.battle.skills.UnitBoostHeal();
							break;
						}
						case "health": {
							result = new global::evtedor.battle.skills.UnitBoostHealth();
							break;
						}
						case "mineArmour": {
							result = new global::evtedor.battle.skills.UnitBoostMineArmour();
							break;
						}
						case "moveSpeed": {
							result = new global::evtedor.battle.skills.UnitBoostSpeed();
							break;
						}
						default: {
							throw global::haxe.lang.HaxeException.wrap("not implemented");
						}
					}


					// unitId, global and hero are each copied only when present.
					if (haxe.root.Reflect.hasField(skill, "unitId")) {
						result.unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(skill, "unitId", 1670689663, true));
					}
					if (haxe.root.Reflect.hasField(skill, "global")) {
						result.@global = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(skill, "global", 665989475, true));
					}
					if (haxe.root.Reflect.hasField(skill, "hero")) {
						result.hero = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(skill, "hero", 1158363130, true))) );
					}
					return result;
				}
				default: {
					return new global::evtedor.battle.skills.SkillDef();
				}
			}

		}

		/// <summary>
		/// Adds skills derived from perks to the given map and returns that same map. A perk's key
		/// is its type, or type_target when it names a target unit, map item or resource, checked
		/// in that order. A UnitDamage perk with targetUnit x has the key UnitDamage_x. Only the
		/// first perk per key in orderedKeys order is used, and it is stored only when
		/// convertPerkToSkill returns a skill.
		/// </summary>
		public static global::haxe.ds.StringMap convertPerksToSkills(global::haxe.ds.StringMap skills, object perks) {
			object usedTypes = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			{
				int _g = 0;
				global::haxe.root.Array _g1 = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(perks);
				while (_g < _g1.length) {
					string fld = haxe.lang.Runtime.toString(_g1.__get(_g));
					++_g;
					object perk = haxe.root.Reflect.field(perks, fld);
					string type = haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true));
					string target = ((bool) ((haxe.root.Reflect.hasField(perk, "targetUnit") ? true : false)) ) ? haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true)) : (((bool) ((haxe.root.Reflect.hasField(perk, "targetMapItem") ? true : false)) ) ? haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true)) : (((bool) ((haxe.root.Reflect.hasField(perk, "targetResource") ? true : false)) ) ? haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetResource", 608978239, true)) : default(string)));
					string key = (object.ReferenceEquals(target, null)) ? type : haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(type, "_"), target);
					// usedTypes records the key even when no skill results, so later perks with
					// the same key are skipped as well.
					if ( ! (haxe.root.Reflect.hasField(usedTypes, key)) ) {
						haxe.root.Reflect.setField(usedTypes, key, perk);
						evtedor.battle.skills.SkillDef skill = evtedor.BattleConverter.convertPerkToSkill(perk);
						if (skill != null) {
							skills.@set(key, skill);
						}
					}
				}
			}
			return skills;
		}

		/// <summary>
		/// Maps a perk type to a skill. UnitDamage, UnitHealth and UnitHeal become unit boosts,
		/// BuildingDamage and BuildingHealth become building boosts, and any other type gives null.
		/// A unit perk with targetUnit gets that unitId and global set to true. A building perk's
		/// targetMapItem becomes def.
		/// </summary>
		public static evtedor.battle.skills.SkillDef convertPerkToSkill(object perk) {
			global::evtedor.battle.skills.SkillDef skill = null;
			if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), "UnitDamage")) {
				skill = new global::evtedor.battle.skills.UnitBoostDamage();
				if (haxe.root.Reflect.hasField(perk, "targetUnit")) {
					((global::evtedor.battle.skills.UnitBoostDamage)(skill)).unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true));
					((global::evtedor.battle.skills.UnitBoostDamage)(skill)).@global = true;
				}
			} else {
				if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), "UnitHealth")) {
					skill = new global::evtedor.battle.skills.UnitBoostHealth();
					if (haxe.root.Reflect.hasField(perk, "targetUnit")) {
						((global::evtedor.battle.skills.UnitBoostHealth)(skill)).unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true));
						((global::evtedor.battle.skills.UnitBoostHealth)(skill)).@global = true;
					}
				} else {
					if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), "UnitHeal")) {
						skill = new global::evtedor.battle.skills.UnitBoostHeal();
						if (haxe.root.Reflect.hasField(perk, "targetUnit")) {
							((global::evtedor.battle.skills.UnitBoostHeal)(skill)).unitId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetUnit", 668624501, true));
							((global::evtedor.battle.skills.UnitBoostHeal)(skill)).@global = true;
						}
					} else {
						if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), "BuildingDamage")) {
							skill = new global::evtedor.battle.skills.BuildingBoostDamage();
							if (haxe.root.Reflect.hasField(perk, "targetMapItem")) {
								((global::evtedor.battle.skills.BuildingBoostDamage)(skill)).def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true));
							}
						} else {
							if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), "BuildingHealth")) {
								skill = new global::evtedor.battle.skills.BuildingBoostHealth();
								if (haxe.root.Reflect.hasField(perk, "targetMapItem")) {
									((global::evtedor.battle.skills.BuildingBoostHealth)(skill)).def = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "targetMapItem", 1642736254, true));
								}
							}
						}
					}
				}
			}
			return skill;
		}

		/// <summary>
		/// Builds the table of perk values for one side, keeping only perks whose type is in
		/// allowedPerkTypes. Keys are the type, or type_target when the perk has a target field.
		/// Values are value × 100 truncated, so 0.5 becomes 50. A later perk with the same key
		/// replaces the earlier one.
		/// </summary>
		public static global::haxe.ds.StringMap convertPerksState(Context context, global::haxe.root.Array perksValues, global::haxe.root.Array allowedPerkTypes) {
			global::haxe.ds.StringMap state = new global::haxe.ds.StringMap();
			{
				int _g = 0;
				while (((int) (_g) < perksValues.length)) {
					object perk = perksValues.__get(_g);
					++_g;
					// indexOf returns -1 for a type that is not in the list, so those perks are
					// skipped.
					if (((int)(allowedPerkTypes.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true)), default(object)))) != -1) {
						string type = haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "type", 1292432058, true));
						string target = haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(perk, "target", 116192081, true));
						state.@set((object.ReferenceEquals(target, null)) ? type : haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(type, "_"), target), ((object) (((int) (global::haxe.lang.Runtime.getField_f(perk, "value", 834174833, true) * 100.0) )) ));
					}
				}
			}
			return state;
		}

		/// <summary>
		/// Attacker perks come from self.perks and keep only UnitDamage, UnitHealth and UnitHeal. A
		/// missing perks entry is replaced by an empty object before PerksModule computes the
		/// values.
		/// </summary>
		public static global::haxe.ds.StringMap convertAttackerPerksState(Context context) {
			global::evtedor.modules.PerksModule perks = context.modules.perks;
			object perksData = context.storage._get(new global::haxe.root.Array(new object[]{"self", "perks"}));
			return evtedor.BattleConverter.convertPerksState(context, perks.getAllPerksValues(perksData != null ? perksData : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})), new global::haxe.root.Array(new object[]{"UnitDamage", "UnitHealth", "UnitHeal"}));
		}

		/// <summary>
		/// Defender perks come from owner.perks and keep only BuildingDamage and BuildingHealth,
		/// with the same empty-object fallback.
		/// </summary>
		public static global::haxe.ds.StringMap convertDefenderPerksState(Context context) {
			global::evtedor.modules.PerksModule perks = context.modules.perks;
			object perksData = context.storage._get(new global::haxe.root.Array(new object[]{"owner", "perks"}));
			return evtedor.BattleConverter.convertPerksState(context, perks.getAllPerksValues(perksData != null ? perksData : new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})), new global::haxe.root.Array(new object[]{"BuildingDamage", "BuildingHealth"}));
		}

		/// <summary>
		/// Computes starting energy. self.player.energy must exist. The own player's BattleEnergy
		/// perk value is added, and the sum is scaled by 100 and truncated.
		/// </summary>
		public static int convertEnegryState(Context context) {
			object energy = context.storage._get(new global::haxe.root.Array(new object[]{"self", "player", "energy"}));
			double energy1;
			if (energy != null) {
				energy1 = global::haxe.lang.Runtime.toDouble(((object)(energy)));
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/BattleConverter.hx:792: characters 27-73)");
			}
			energy1 += context.modules.perks.getPerksValueFromSelf("BattleEnergy", default(string), default(object));
			// Energy 10 with a perk value of 2 gives 1200, on the same scale as the action costs
			// from convertActionDef.
			return ((int) (energy1 * 100.0));
		}
	}
}
