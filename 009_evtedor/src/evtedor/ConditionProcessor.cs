/*
 * Turns a condition and the current command's events into a new progress number. The condition's
 * single field name selects the kind, and that field's value holds the parameters. Each event is
 * checked in order: a delta result adds to progress, a value result replaces it, and anything else
 * leaves it. Most kinds are decided by check from the event's index and parameters. The
 * buildMapItem kind uses a separate matcher function, and some kinds read the player's storage or
 * the defs through the shared context.
 */
using global::evtedor.modules;
using static evtedor.modules.ModuleTools;

namespace evtedor {
	/// <summary>
	/// Evaluates quest and achievement conditions (a ConditionDef: one field naming the kind, its
	/// value the kind's parameters) against the events the current command raised.
	/// </summary>
	public class ConditionProcessor : global::haxe.lang.HxObject {
		public ConditionProcessor(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		/// <summary>
		/// Supplies the command's events, the player's storage and the defs.
		/// </summary>
		public global::evtedor.Context context;
		
		/// <summary>
		/// The progress after this command's events: deltas add, measured values replace.
		/// </summary>
		public virtual int processCondition(object cond, int progress) {
			global::haxe.root.Array events = this.context.commandEvents.events;
			// A missing condition or a command with no events leaves progress unchanged.
			if (cond == null || events == null || events.length == 0) {
				return progress;
			}
			
			// For a condition like {"openChest": ...} the kind is "openChest", and the parameters
			// are the value under that field.
			string kind = fieldName(cond);
			object param = field(cond, kind);
			// Only buildMapItem gets a matcher, built from its parameter array; every other kind
			// goes through check.
			global::haxe.lang.Function buildMatcher = kind == "buildMapItem" ? new global::evtedor.modules.ConditionProcessor_processCondition_197__Fun((global::haxe.root.Array) param) : null;
			for (int i = 0; i < events.length; i++) {
				global::evtedor.Event e = (global::evtedor.Event) events.__get(i);
				global::evtedor.modules.ConditionResult result = buildMatcher != null ? (global::evtedor.modules.ConditionResult) buildMatcher.__hx_invoke1_o(0.0, e) : this.check(kind, param, e);
				// Index 1 adds and index 2 replaces, so the order of events matters: progress 3,
				// then Delta(2), then Value(5) ends at 5.
				switch (result.index) {
					case 1:
					{
						progress += global::haxe.lang.Runtime.toInt(result.@params[0]);
						break;
					}
					
					
					case 2:
					{
						progress = global::haxe.lang.Runtime.toInt(result.@params[0]);
						break;
					}
				}
			}
			
			return progress;
		}
		
		
		public virtual global::evtedor.modules.ConditionResult check(string kind, object param, global::evtedor.Event e) {
			object[] p = e.@params;
			switch (kind) {
				case "boostHero":
					// Each case first tests the event's index, then the parameter positions that
					// kind of event carries.
					return e.index == 1 ? ConditionResult.Delta(global::haxe.lang.Runtime.toInt(p[1])) : ConditionResult.None;
				case "captureCell":
					// One step per captured cell that passes every filter cellMatches applies.
					return e.index == 4 && this.cellMatches(param, global::haxe.lang.Runtime.toString(p[1]), global::haxe.lang.Runtime.toBool(p[2])) ? ConditionResult.Delta(1) : ConditionResult.None;
				case "captureResource":
					// Counts only amounts whose resource name equals the parameter and whose
					// change reason has index 25.
					return e.index == 2 && global::haxe.lang.Runtime.toString(p[0]) == global::haxe.lang.Runtime.toString(param) && ((global::evtedor.ResourceChangeReason) p[2]).index == 25 ? ConditionResult.Delta(global::haxe.lang.Runtime.toInt(p[1])) : ConditionResult.None;
				case "collectResource":
				{
					// Events with another index get reason -1, which matches neither accepted
					// reason.
					int reason = e.index == 2 ? ((global::evtedor.ResourceChangeReason) p[2]).index : -1;
					return (reason == 10 || reason == 30) && global::haxe.lang.Runtime.toString(p[0]) == global::haxe.lang.Runtime.toString(param) ? ConditionResult.Delta(global::haxe.lang.Runtime.toInt(p[1])) : ConditionResult.None;
				}
				
				case "clearObstacle":
					return e.index == 8 ? ConditionResult.Delta(1) : ConditionResult.None;
				case "collectHeroTomb":
					// A missing rarity accepts every tomb; otherwise p[0] must equal it.
					return e.index == 13 && (field(param, "rarity") == null || global::haxe.lang.Runtime.toString(field(param, "rarity")) == global::haxe.lang.Runtime.toString(p[0])) ? ConditionResult.Delta(1) : ConditionResult.None;
				case "completeResearch":
					return e.index == 10 ? ConditionResult.Delta(1) : ConditionResult.None;
				case "controlCell":
					// Either cell event recounts all open cells of the type, replacing progress
					// instead of adding to it.
					return e.index == 4 || e.index == 5 ? ConditionResult.Value(this.countOpenCells(global::haxe.lang.Runtime.toString(param))) : ConditionResult.None;
				case "defendBase":
					return e.index == 11 ? ConditionResult.Delta(1) : ConditionResult.None;
				case "gainRating":
					return e.index == 0 && global::haxe.lang.Runtime.toInt(p[0]) > 0 ? ConditionResult.Delta(global::haxe.lang.Runtime.toInt(p[0])) : ConditionResult.None;
				case "haveRating":
					return e.index == 0 ? ConditionResult.Value(global::haxe.lang.Runtime.toInt(p[1])) : ConditionResult.None;
				case "getUniqueHeroes":
				{
					// Storage is read for every event, and the count is used only when the index
					// is 12.
					object heroes = this.context.storage._get(path("self", "heroes"));
					// The number of heroes is the number of fields under self.heroes, and 0 when
					// it is missing.
					return e.index == 12 ? ConditionResult.Value(heroes == null ? 0 : global::haxe.root.Reflect.fields(heroes).length) : ConditionResult.None;
				}
				
				case "openChest":
					return e.index == 3 ? ConditionResult.Delta(1) : ConditionResult.None;
				case "upgradeMapItemTo":
					return e.index == 6 && global::haxe.lang.Runtime.toString(p[0]) == global::haxe.lang.Runtime.toString(param) ? ConditionResult.Value(global::haxe.lang.Runtime.toInt(p[1])) : ConditionResult.None;
				case "winBattle":
				{
					// Only won battles count.
					if (e.index != 9 || !((global::evtedor.battle.ProcessResult) p[0]).victory) {
						return ConditionResult.None;
					}
					
					bool playerOk = field(param, "player") == null || global::haxe.lang.Runtime.toBool(field(param, "player")) == global::haxe.lang.Runtime.toBool(p[1]);
					// The level is a minimum: with level 3 in the parameters, a battle at level 5
					// counts and one at level 2 does not.
					bool levelOk = field(param, "level") == null || global::haxe.lang.Runtime.toInt(p[2]) >= global::haxe.lang.Runtime.toInt(field(param, "level"));
					return playerOk && levelOk ? ConditionResult.Delta(1) : ConditionResult.None;
				}
				
				default:
					// Unknown kinds never change progress.
					return ConditionResult.None;
			}
		}
		
		
		public virtual bool cellMatches(object param, string cellId, bool player) {
			// Each filter is optional and passes when missing; all that are present must match.
			if (field(param, "id") != null && global::haxe.lang.Runtime.toString(field(param, "id")) != cellId) {
				return false;
			}
			
			if (field(param, "player") != null && global::haxe.lang.Runtime.toBool(field(param, "player")) != player) {
				return false;
			}
			
			// The cell's type comes from the defs by the cell id, not from the event.
			return field(param, "type") == null || global::haxe.lang.Runtime.toString(field(param, "type")) == global::haxe.lang.Runtime.toString(this.context.defs._get(path("globalMap", "cells", cellId, "type")));
		}
		
		
		public virtual int countOpenCells(string type) {
			// Open cells are stored as one object whose field names are the cell ids.
			object openCells = this.context.storage._get(path("self", "globalMap", "openCells"));
			int count = 0;
			if (openCells != null) {
				global::haxe.root.Array ids = global::haxe.root.Reflect.fields(openCells);
				for (int i = 0; i < ids.length; i++) {
					// Ids whose type is missing from the defs do not match a given type and are
					// not counted.
					if (global::haxe.lang.Runtime.toString(this.context.defs._get(path("globalMap", "cells", ids.__get(i), "type"))) == type) {
						count++;
					}
				}
			}
			
			return count;
		}
	}
}
