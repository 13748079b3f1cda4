/*
 * Runs the daily quest cycle: processQuests advances counts and collectQuestReward pays a finished
 * quest once. removeFinishedQuest or the next updateQuests then deletes it, and updateQuests
 * refills the list at scheduled UTC hours. addRandomQuest is the only place quests are created; it
 * picks a quest the player doesn't hold whose level band covers the player's level, then picks a
 * difficulty and a reward, and stores the count and reward that difficulty fixes. nextUpdateTime
 * gives the shared schedule for both the refill and the replace cooldown.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The player's daily quests (self.dailyQuests.questId: count, requiredCount, difficulty,
	/// rewardId, rewardLevelIndex, reward, seen, rewardReceived). Progress comes from the
	/// condition processor on each command's events; new quests are drawn from defs dailyQuests
	/// and dailyQuestRewards by weight, fitting the player's level; a difficulty sets
	/// both the count (levels.counts.difficulty) and the reward (levels.rewards.difficulty).
	/// </summary>
	public class DailyQuestsModule : global::haxe.lang.HxObject {
		public DailyQuestsModule(global::evtedor.Context context, global::evtedor.ConditionProcessor condProcessor) {
			this.context = context;
			this.condProcessor = condProcessor;
		}
		
		
		public global::evtedor.Context context;
		
		public global::evtedor.ConditionProcessor condProcessor;
		
		/// <summary>
		/// One day in milliseconds; all times here are milliseconds, and day boundaries fall on UTC
		/// midnight.
		/// </summary>
		public const double DAY = 86400000.0;
		
		public virtual void processQuests(double time) {
			object quests = this.context.storage._get(path("self", "dailyQuests"));
			if (quests == null) {
				return;
			}
			
			global::haxe.root.Array ids = global::haxe.root.Reflect.fields(quests);
			for (int i = 0; i < ids.length; i++) {
				string questId = global::haxe.lang.Runtime.toString(ids.__get(i));
				object quest = field(quests, questId);
				int count = toInt(field(quest, "count"));
				int required = toInt(field(quest, "requiredCount"));
				if (count >= required) {
					continue;
				}
				
				// Progress is capped at requiredCount, so a quest never shows more than it needs,
				// and storage is written only when the count moved.
				int progress = global::System.Math.Min(required, this.condProcessor.processCondition(this.context.defs._get(path("dailyQuests", questId, "condition")), count));
				if (progress != count) {
					this.context.storage._set(path("self", "dailyQuests", questId, "count"), progress);
				}
			}
		}
		
		
		/// <summary>
		/// Grants a finished quest's reward once; the quest stays until removeFinishedQuest.
		/// </summary>
		public virtual object collectQuestReward(string questId) {
			object quest = this.context.storage._get(path("self", "dailyQuests", questId));
			if (quest == null) {
				throw error("Нет квеста " + questId);
			}
			
			if (toInt(field(quest, "count")) < toInt(field(quest, "requiredCount"))) {
				throw error("Квест " + questId + " не выполнен");
			}
			
			// A missing rewardReceived counts as false, so a freshly created quest can be
			// collected once it is done.
			if (global::haxe.lang.Runtime.toBool(field(quest, "rewardReceived") ?? false)) {
				throw error("Награда за квест " + questId + " уже получена");
			}
			
			object reward = field(quest, "reward");
			this.context.modules.prizes.grantReward(reward, global::evtedor.ResourceChangeReason.DailyQuestRewardCollect(questId), global::evtedor.ChestAddReason.Quest);
			// The flag is set after the grant, and the check above refuses a second collection of
			// the same quest.
			this.context.storage._set(path("self", "dailyQuests", questId, "rewardReceived"), true);
			return reward;
		}
		
		
		public virtual void removeFinishedQuest(string questId) {
			if (!global::haxe.lang.Runtime.toBool(this.context.storage._get(path("self", "dailyQuests", questId, "rewardReceived")) ?? false)) {
				throw error("Награда за квест " + questId + " не получена");
			}
			
			this.context.storage._delete(path("self", "dailyQuests", questId));
		}
		
		
		/// <summary>
		/// Once a day (at the hours commonVariables.dailyQuestUpdateHours, UTC) the rewarded quests
		/// go and the list fills up to commonVariables.maxDailyQuests.
		/// </summary>
		public virtual void updateQuests(double time) {
			// Calls made before nextDailyQuestTime change nothing.
			if (time < toDouble(this.context.storage._get(path("self", "nextDailyQuestTime")))) {
				return;
			}
			
			int max = toInt(this.context.defs._get(path("commonVariables", "maxDailyQuests")), 3);
			object quests = this.context.storage._get(path("self", "dailyQuests"));
			global::haxe.root.Array ids = quests == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(quests);
			int have = ids.length;
			for (int i = 0; i < ids.length; i++) {
				if (global::haxe.lang.Runtime.toBool(field(field(quests, global::haxe.lang.Runtime.toString(ids.__get(i))), "rewardReceived") ?? false)) {
					this.context.storage._delete(path("self", "dailyQuests", global::haxe.lang.Runtime.toString(ids.__get(i))));
					have--;
				}
			}
			
			// have counts the quests left after rewarded ones are deleted, so with max 3 and one
			// kept quest at most two are added. The loop stops early when addRandomQuest finds no
			// candidate.
			for (int i = have; i < max; i++) {
				if (!this.addRandomQuest()) {
					break;
				}
			}
			
			this.context.storage._set(path("self", "nextDailyQuestTime"), this.nextUpdateTime(time));
		}
		
		
		/// <summary>
		/// Swaps a quest for another one, at most once until nextDailyQuestReplaceTime.
		/// </summary>
		public virtual void replaceQuest(string questId, double time) {
			if (this.context.storage._get(path("self", "dailyQuests", questId)) == null) {
				throw error("Нет квеста " + questId);
			}
			
			if (time < toDouble(this.context.storage._get(path("self", "nextDailyQuestReplaceTime")))) {
				throw error("Квест пока нельзя заменить");
			}
			
			// The old quest is deleted before the draw, so it is a candidate again and can come
			// back.
			this.context.storage._delete(path("self", "dailyQuests", questId));
			this.addRandomQuest();
			this.context.storage._set(path("self", "nextDailyQuestReplaceTime"), this.nextUpdateTime(time));
		}
		
		
		public virtual double nextUpdateTime(double time) {
			global::haxe.root.Array hours = (global::haxe.root.Array) this.context.defs._get(path("commonVariables", "dailyQuestUpdateHours"));
			// Example with dailyQuestUpdateHours [4, 16] and a time of 10:00 UTC: 04:00 has passed
			// and moves to tomorrow, 16:00 is later today, and the next midnight is the start
			// value, so the result is 16:00 today. Because the start value is the next midnight,
			// the result is never later than that.
			double dayStart = global::System.Math.Floor(time / DAY) * DAY;
			double next = dayStart + DAY;
			for (int i = 0; hours != null && i < hours.length; i++) {
				double at = dayStart + toDouble(hours.__get(i)) * 3600000.0;
				at = at > time ? at : at + DAY;
				next = global::System.Math.Min(next, at);
			}
			
			return next;
		}
		
		
		public virtual bool addRandomQuest() {
			object defs = this.context.defs._get(path("dailyQuests"));
			int level = this.context.modules.player.getLevel(toInt(this.context.storage._get(path("self", "player", "exp"))));
			global::haxe.root.Array candidates = new global::haxe.root.Array<object>(new object[]{});
			global::haxe.root.Array ids = global::haxe.root.Reflect.fields(defs);
			for (int i = 0; i < ids.length; i++) {
				string id = global::haxe.lang.Runtime.toString(ids.__get(i));
				// A quest is a candidate only if the player doesn't already hold it and one of its
				// level entries covers the player's level, which comes from the stored exp.
				if (this.context.storage._get(path("self", "dailyQuests", id)) == null && levelEntry(field(field(defs, id), "levels"), level) != null) {
					candidates.push(id);
				}
			}
			
			if (candidates.length == 0) {
				return false;
			}
			
			string questId = global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(candidates, new WeightOf(defs)));
			object counts = field(levelEntry(field(field(defs, questId), "levels"), level), "counts");
			global::haxe.root.Array difficulties = global::haxe.root.Reflect.fields(counts);
			// The difficulty is picked evenly among the keys of the matched entry's counts, using
			// random() times their number, truncated. That key then selects requiredCount from
			// counts and the reward from rewards.
			string difficulty = global::haxe.lang.Runtime.toString(difficulties.__get((int) (this.context.modules.random.random() * difficulties.length)));
			object rewardDefs = this.context.defs._get(path("dailyQuestRewards"));
			// Reward defs are drawn from the whole table by weight, with no level filter. Only the
			// entry inside the chosen reward def follows the player's level.
			string rewardId = global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(global::haxe.root.Reflect.fields(rewardDefs), new WeightOf(rewardDefs)));
			global::haxe.root.Array rewardLevels = (global::haxe.root.Array) field(field(rewardDefs, rewardId), "levels");
			object rewardLevel = levelEntry(rewardLevels, level);
			// rewardLevelIndex records which entry of the reward's levels was used.
			this.context.storage._set(path("self", "dailyQuests", questId), obj("count", 0, "requiredCount", toInt(field(counts, difficulty)), "difficulty", difficulty, "rewardId", rewardId, "rewardLevelIndex", rewardLevels.indexOf(rewardLevel, null), "reward", field(field(rewardLevel, "rewards"), difficulty), "seen", false));
			return true;
		}
		
		
		public static object levelEntry(object levels, int level) {
			global::haxe.root.Array list = (global::haxe.root.Array) levels;
			for (int i = 0; list != null && i < list.length; i++) {
				object entry = list.__get(i);
				// The first matching entry wins, and a missing maxLevel gives int.MaxValue, so the
				// last band is open-ended. Example: entries for levels 1 to 10 and for minLevel 11
				// place level 15 in the second.
				if (level >= toInt(field(entry, "minLevel")) && level <= toInt(field(entry, "maxLevel"), int.MaxValue)) {
					return entry;
				}
			}
			
			return null;
		}
		
		
		/// <summary>
		/// The weight of a def id in a defs table, for the weighted draw.
		/// </summary>
		public class WeightOf : global::haxe.lang.Function {
			public WeightOf(object table) : base(1, 1) {
				this.table = table;
			}
			
			
			public object table;
			
			public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
				// An entry without a weight counts as 1.0, so an unweighted table draws evenly.
				return toDouble(field(field(this.table, global::haxe.lang.Runtime.toString(__fn_dyn1)), "weight"), 1.0);
			}
		}
	}
}
