using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Achievements (defs achievements: logic.simple = one condition counted up through levels of
	/// {count, realReward}; logic.complex = one condition a level). The player's state is
	/// self.achievements.id = {level, progress}; a reached level is collected for its gems.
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
				int level = toInt(this.context.storage._get(path("self", "achievements", id, "level")));
				object levelDef = this.levelDef(id, level);
				if (levelDef == null) {
					continue;
				}
				
				int progress = toInt(this.context.storage._get(path("self", "achievements", id, "progress")));
				int next = this.condProcessor.processCondition(this.condition(id, levelDef), progress);
				if (next != progress) {
					this.context.storage._set(path("self", "achievements", id), obj("level", level, "progress", next));
				}
			}
		}
		
		
		public virtual void collectAchievementReward(string achievementId, double time) {
			int level = toInt(this.context.storage._get(path("self", "achievements", achievementId, "level")));
			int progress = toInt(this.context.storage._get(path("self", "achievements", achievementId, "progress")));
			object levelDef = this.levelDef(achievementId, level);
			if (levelDef == null) {
				throw error("Достижение " + achievementId + " уже получено полностью");
			}
			
			bool simple = field(this.context.defs._get(path("achievements", achievementId, "logic")), "simple") != null;
			if (progress < (simple ? toInt(field(levelDef, "count"), 1) : 1)) {
				throw error("Достижение " + achievementId + " не выполнено");
			}
			
			int realReward = toInt(field(levelDef, "realReward"));
			if (realReward > 0) {
				this.context.modules.player.addResource("real", realReward, global::evtedor.ResourceChangeReason.AchievementCollect(achievementId));
			}
			
			this.context.storage._set(path("self", "achievements", achievementId), obj("level", level + 1, "progress", simple ? progress : 0));
		}
		
		
		public virtual object levelDef(string id, int level) {
			object logic = this.context.defs._get(path("achievements", id, "logic"));
			global::haxe.root.Array levels = (global::haxe.root.Array) (field(logic, "simple") != null ? field(field(logic, "simple"), "levels") : field(logic, "complex"));
			return levels != null && level < levels.length ? levels.__get(level) : null;
		}
		
		
		public virtual object condition(string id, object levelDef) {
			object simple = field(this.context.defs._get(path("achievements", id, "logic")), "simple");
			return simple != null ? field(simple, "condition") : field(levelDef, "condition");
		}
	}
}
