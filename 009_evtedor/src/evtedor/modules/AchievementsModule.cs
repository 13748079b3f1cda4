/*
 * Advances each defined achievement from the condition processor's progress and lets the player
 * collect completed levels one at a time. processAchievements finds the first uncompleted level,
 * asks the processor for the new count and walks forward through every level that count reaches.
 * collectAchievementReward then pays levels strictly in order and never past lastCompleteLevel.
 * levelDef and condition hide the simple/complex split, so both callers read levels the same way.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Achievements (defs achievements: logic.simple = one condition counted up through levels of
	/// {count, realReward}; logic.complex = one condition a level). The player's state is
	/// self.achievements.id = {count, lastCompleteLevel, lastTakenRewardLevel, lastRewardTime} as the
	/// client's AchievementState reads it (levels by index, -1 for none); a completed level is
	/// collected for its gems.
	/// </summary>
	public class AchievementsModule : global::haxe.lang.HxObject {
		public AchievementsModule(global::evtedor.Context context, global::evtedor.ConditionProcessor condProcessor) {
			this.context = context;
			this.condProcessor = condProcessor;
		}
		
		
		public global::evtedor.Context context;
		
		public global::evtedor.ConditionProcessor condProcessor;
		
		public virtual void processAchievements(double time) {
			object defs = this.context.defs._get(path("achievements"));
			if (defs == null) {
				return;
			}
			
			global::haxe.root.Array ids = global::haxe.root.Reflect.fields(defs);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				object state = this.context.storage._get(path("self", "achievements", id));
				int complete = toInt(field(state, "lastCompleteLevel"), -1);
				object levelDef = this.levelDef(id, complete + 1);
				if (levelDef == null) {
					continue;
				}
				
				int count = toInt(field(state, "count"));
				// An achievement is skipped when the processor reports no change, so storage is
				// rewritten only when progress moved.
				int next = this.condProcessor.processCondition(this.condition(id, levelDef), count);
				if (next == count) {
					continue;
				}
				
				// A simple achievement's count goes on through its levels; a complex one counts each
				// level's condition anew.
				bool simple = field(this.context.defs._get(path("achievements", id, "logic")), "simple") != null;
				// For a simple achievement with level counts 5, 10 and 20, no level done and a new
				// count of 12: level 0 (5) and level 1 (10) are passed, and level 2 (20) stops the
				// loop, storing count 12 and lastCompleteLevel 1. A complex achievement resets the
				// count to 0 after each level, so it normally stops after one. A level without a
				// count needs 1.
				while (levelDef != null && next >= toInt(field(levelDef, "count"), 1)) {
					complete++;
					levelDef = this.levelDef(id, complete + 1);
					if (!simple) {
						next = 0;
					}
				}
				
				// lastTakenRewardLevel and lastRewardTime are carried over unchanged, so progress
				// never alters collection state.
				this.context.storage._set(path("self", "achievements", id), obj("count", next, "lastCompleteLevel", complete, "lastTakenRewardLevel", field(state, "lastTakenRewardLevel"), "lastRewardTime", field(state, "lastRewardTime")));
			}
		}
		
		
		public virtual void collectAchievementReward(string achievementId, double time) {
			object state = this.context.storage._get(path("self", "achievements", achievementId));
			// Levels are collected one at a time from lastTakenRewardLevel + 1. The first check
			// ends a fully collected achievement, and the second keeps collection from getting
			// ahead of completion.
			int level = toInt(field(state, "lastTakenRewardLevel"), -1) + 1;
			object levelDef = this.levelDef(achievementId, level);
			if (levelDef == null) {
				throw error("Достижение " + achievementId + " уже получено полностью");
			}
			
			if (level > toInt(field(state, "lastCompleteLevel"), -1)) {
				throw error("Достижение " + achievementId + " не выполнено");
			}
			
			int realReward = toInt(field(levelDef, "realReward"));
			if (realReward > 0) {
				this.context.modules.player.addResource("real", realReward, global::evtedor.ResourceChangeReason.AchievementCollect(achievementId));
			}
			
			this.context.storage._set(path("self", "achievements", achievementId), obj("count", toInt(field(state, "count")), "lastCompleteLevel", toInt(field(state, "lastCompleteLevel")), "lastTakenRewardLevel", level, "lastRewardTime", time));
		}
		
		
		public virtual object levelDef(string id, int level) {
			object logic = this.context.defs._get(path("achievements", id, "logic"));
			// Simple defs keep their levels under logic.simple.levels, while complex defs are the
			// level array itself. An out-of-range level gives null, which callers read as no
			// further level.
			global::haxe.root.Array levels = (global::haxe.root.Array) (field(logic, "simple") != null ? field(field(logic, "simple"), "levels") : field(logic, "complex"));
			return levels != null && level < levels.length ? levels.__get(level) : null;
		}
		
		
		public virtual object condition(string id, object levelDef) {
			object simple = field(this.context.defs._get(path("achievements", id, "logic")), "simple");
			return simple != null ? field(simple, "condition") : field(levelDef, "condition");
		}
	}
}
