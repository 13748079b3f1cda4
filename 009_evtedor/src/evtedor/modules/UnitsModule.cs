/*
 * Keeps each training ground's squad in storage and the ground's map state in step as units are
 * recruited, trained over time, sped up or aborted. recruitUnits and abortTraining first settle
 * the squad with updateUnits, so units whose time has passed count before room, cost or refunds
 * are worked out. recruitableCount, unitLevel and recruitType read the defs, the ground's level
 * and the research module's unit level. setUnits and setState are the only writers. Costs and
 * refunds go through the player module, and instant or speed-up prices become real through the
 * resource exchange.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Recruiting units into the squads of the training grounds. A squad is
	/// self.squads.groundId = {heroId, units: {defId, count, trainingCount?}}; while units train, the
	/// ground's map item state is {stateId "training", startTime, endTime}. A squad holds one unit kind, as
	/// many as the ground's level capacity leaves room for; recruiting another kind gives the old units back
	/// at their price.
	/// </summary>
	public class UnitsModule : global::haxe.lang.HxObject {
		public UnitsModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		/// <summary>
		/// The shared game context: storage, defs, map storage and the other modules all go through
		/// it.
		/// </summary>
		public global::evtedor.Context context;
		
		public virtual void recruitUnits(int groundId, string unitId, bool spendReal, bool instant, double time) {
			// Settled first, so units that finished by time count as trained and the later reads
			// see the current squad.
			this.updateUnits(groundId, time);
			// The room for this unit kind. A squad holding another kind counts as empty here,
			// because its units are about to be replaced.
			int amount = this.recruitableCount(groundId, unitId);
			if (amount <= 0) {
				throw error("В отряде нет места");
			}
			
			object unitLevel = this.unitLevel(unitId);
			// The cost is charged before the squad or the ground state is written. The amount is
			// the same one counted above, since nothing has changed in between.
			this.context.modules.player.spendResources(this.calculateUnitRecruitCost(groundId, unitId, instant), instant ? global::evtedor.ResourceChangeReason.UnitRecruitInstant(unitId) : global::evtedor.ResourceChangeReason.UnitRecruitStart(unitId), spendReal);
			string id = global::haxe.root.Std.@string(groundId);
			object units = this.context.storage._get(path("self", "squads", id, "units"));
			global::evtedor.modules._UnitsModule.RecruitType recruitType = this.recruitType(units, unitId);
			// Index 2 is the Change case, the only one built with a price. The old units are
			// refunded at that price, and any training state for them is reset to idle.
			if (recruitType.index == 2) {
				this.context.modules.player.addResources(recruitType.@params[0], global::evtedor.ResourceChangeReason.UnitRecruitAbort(global::haxe.lang.Runtime.toString(field(units, "defId"))));
				if (this.training(groundId) != null) {
					this.setState(groundId, "idle", time, 0.0);
				}
			}
			
			// Only a Refill (index 1) keeps the existing count and training count. New and Change
			// start from zero, so setUnits overwrites the old kind.
			int count = recruitType.index == 1 ? toInt(field(units, "count")) : 0;
			int training = recruitType.index == 1 ? toInt(field(units, "trainingCount")) : 0;
			// Instant recruiting puts the units straight into count and leaves any batch already
			// training as it is.
			if (instant) {
				this.setUnits(id, unitId, count + amount, training);
				return;
			}
			
			// After a Change the state was just set to idle, so current is null here and the new
			// batch starts at time.
			object current = this.training(groundId);
			// New units queue behind a batch still training: they start at the later of now and
			// that batch's end.
			double start = global::System.Math.Max(time, toDouble(field(current, "endTime")));
			this.setUnits(id, unitId, count, training + amount);
			// Example: with trainDuration 10, amount 3, time 100 and no training, the state runs
			// from 100 to 130. With a batch running until 120, the end becomes 150 and the start
			// stays at that batch's startTime.
			this.setState(groundId, "training", toDouble(field(current, "startTime"), time), start + toDouble(field(unitLevel, "trainDuration")) * amount);
		}
		
		
		/// <summary>
		/// Refills every squad on a training ground with its current unit kind, one recruitUnits
		/// call per squad. Each squad is charged separately, so a throw stops the loop with the
		/// earlier squads already charged and filled.
		/// </summary>
		public virtual void recruitUnitsToAllSquads(bool spendReal, bool instant, double time) {
			object squads = this.context.storage._get(path("self", "squads"));
			global::haxe.root.Array ids = squads == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(squads);
			for (int i = 0; i < ids.length; i++) {
				object units = field(field(squads, global::haxe.lang.Runtime.toString(ids.__get(i))), "units");
				// Squad keys are ground ids stored as strings; parsing them gives the int id the
				// other methods take.
				int groundId = global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(ids.__get(i))));
				// The squads of the map's training grounds, as the client's strengthen dialog counts them.
				object ground = this.context.storage._get(path("map", "items", global::haxe.lang.Runtime.toString(ids.__get(i))));
				if (ground == null || global::haxe.lang.Runtime.toString(this.context.defs._get(path("mapItems", global::haxe.lang.Runtime.toString(field(ground, "defId")), "type"))) != "trainingGround") {
					continue;
				}
				
				// Squads with no unit kind, or already full, are skipped, so recruitUnits is never
				// called without room.
				if (field(units, "defId") != null && this.recruitableCount(groundId, global::haxe.lang.Runtime.toString(field(units, "defId"))) > 0) {
					this.recruitUnits(groundId, global::haxe.lang.Runtime.toString(field(units, "defId")), spendReal, instant, time);
				}
			}
		}
		
		
		/// <summary>
		/// What filling the squad with this unit costs: the unit level's buyCost for each unit
		/// that fits; instant recruiting costs all of it and the training time in real, through
		/// the resource exchange.
		/// </summary>
		public virtual object calculateUnitRecruitCost(int groundId, string unitDefId, bool instant) {
			// This recounts the room exactly as recruitUnits does, so both see the same amount
			// when called back to back.
			int amount = this.recruitableCount(groundId, unitDefId);
			object unitLevel = this.unitLevel(unitDefId);
			object cost = global::evtedor.ResourceTools.mul(field(unitLevel, "buyCost"), amount);
			// Example: room for 4 units with trainDuration 30 costs buyCost times 4. Instant
			// recruiting turns that into real and adds the exchange price for 120 seconds, passed
			// as both the remaining and the total duration.
			if (instant) {
				int duration = toInt(field(unitLevel, "trainDuration")) * amount;
				cost = obj("real", this.context.modules.resourceExchange.getResourcesCost(cost) + this.context.modules.resourceExchange.exchangeTime(duration, duration));
			}
			
			return cost;
		}
		
		
		/// <summary>
		/// Moves the units whose training time has passed from training to the squad.
		/// </summary>
		public virtual void updateUnits(int groundId, double time) {
			string id = global::haxe.root.Std.@string(groundId);
			object training = this.training(groundId);
			object units = this.context.storage._get(path("self", "squads", id, "units"));
			// Nothing moves when there is no training state, no squad, or no unit in training. The
			// last check also keeps perUnit below from dividing by zero.
			if (training == null || units == null || toInt(field(units, "trainingCount")) == 0) {
				return;
			}
			
			int trainingCount = toInt(field(units, "trainingCount"));
			double start = toDouble(field(training, "startTime"));
			double end = toDouble(field(training, "endTime"));
			// The batch's time is split evenly over the units in it.
			double perUnit = (end - start) / trainingCount;
			// Example: start 100, end 160 and 3 units in training give perUnit 20, and at time 145
			// floor(45 / 20) = 2 units are done. At or past the end all are done; before the start
			// the result is not positive and nothing changes.
			int done = time >= end ? trainingCount : (int) global::System.Math.Floor((time - start) / perUnit);
			if (done <= 0) {
				return;
			}
			
			this.setUnits(id, field(units, "defId"), toInt(field(units, "count")) + done, trainingCount - done);
			if (done == trainingCount) {
				// Once the whole batch is trained, the ground goes idle with start time and end 0.
				this.setState(groundId, "idle", time, 0.0);
			}
			else {
				// The units left keep the same end, while the start moves forward by the time of
				// the finished units (140 in the example), so the next call again splits the rest
				// evenly.
				this.setState(groundId, "training", start + perUnit * done, end);
			}
		}
		
		
		/// <summary>
		/// Settles every squad at time. Keys are parsed back to ground ids, and updateUnits leaves
		/// squads without a training state alone.
		/// </summary>
		public virtual void updateAllSquads(double time) {
			object squads = this.context.storage._get(path("self", "squads"));
			global::haxe.root.Array ids = squads == null ? new global::haxe.root.Array<object>(new object[]{}) : global::haxe.root.Reflect.fields(squads);
			for (int i = 0; i < ids.length; i++) {
				this.updateUnits(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(global::haxe.lang.Runtime.toString(ids.__get(i)))), time);
			}
		}
		
		
		public virtual void speedUpTraining(int groundId, double time) {
			string id = global::haxe.root.Std.@string(groundId);
			object training = this.training(groundId);
			if (training == null) {
				throw error("Отряд " + id + " не обучается");
			}
			
			double end = toDouble(field(training, "endTime"));
			// Seconds left, truncated to an int.
			int remain = (int) (end - time);
			// Trainings ending within the exchange's free speed-up duration finish at no charge.
			// Longer ones cost real, priced from the remaining and the total duration and tagged
			// with the squad's unit id.
			if (remain > this.context.modules.resourceExchange.getFreeSpeedUpDuration()) {
				string unitId = global::haxe.lang.Runtime.toString(this.context.storage._get(path("self", "squads", id, "units", "defId")));
				this.context.modules.player.spendResources(obj("real", this.context.modules.resourceExchange.exchangeTime(remain, (int) (end - toDouble(field(training, "startTime"))))), global::evtedor.ResourceChangeReason.UnitRecruitSpeedup(unitId), null);
			}
			
			// Settling at the end time moves every unit in training into the squad and sets the
			// ground idle.
			this.updateUnits(groundId, end);
		}
		
		
		/// <summary>
		/// Stops the training: the units not yet trained are dropped and their cost comes back.
		/// </summary>
		public virtual void abortTraining(int groundId, double time) {
			// Units finished by time are moved first, so only those still training are dropped and
			// refunded.
			this.updateUnits(groundId, time);
			string id = global::haxe.root.Std.@string(groundId);
			object units = this.context.storage._get(path("self", "squads", id, "units"));
			int left = toInt(field(units, "trainingCount"));
			// This is also thrown when the update above has just finished the whole batch.
			if (left == 0) {
				throw error("Отряд " + id + " не обучается");
			}
			
			string unitId = global::haxe.lang.Runtime.toString(field(units, "defId"));
			// The refund is buyCost times the units left, priced at the unit's current research
			// level.
			this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(field(this.unitLevel(unitId), "buyCost"), left), global::evtedor.ResourceChangeReason.UnitRecruitAbort(unitId));
			// Trained units stay in the squad; the training count is cleared.
			this.setUnits(id, unitId, toInt(field(units, "count")), 0);
			this.setState(groundId, "idle", time, 0.0);
		}
		
		
		/// <summary>
		/// The ground's state while its squad trains, else null.
		/// </summary>
		public virtual object training(int groundId) {
			object state = this.context.storage._get(path("map", "items", global::haxe.root.Std.@string(groundId), "state"));
			// Any stateId other than training yields null, so callers test the result for null to
			// know whether a batch is running.
			return global::haxe.lang.Runtime.toString(field(state, "stateId")) == "training" ? state : null;
		}
		
		
		public virtual void setState(int groundId, string stateId, double startTime, double endTime) {
			this.context.mapStorage.setMapItemState(this.context.mapStorage.getItem(groundId), this.context.mapStorage.makeState(stateId, startTime, endTime));
		}
		
		
		/// <summary>
		/// Writes the squad's units; trainingCount is left out when none train.
		/// </summary>
		public virtual void setUnits(string id, object defId, int count, int training) {
			// Only the units object is replaced, so heroId beside it in the squad stays. A
			// training count of zero or less is stored as null.
			this.context.storage._set(path("self", "squads", id, "units"), obj("defId", defId, "count", count, "trainingCount", training > 0 ? (object) training : null));
		}
		
		
		/// <summary>
		/// New into an empty squad, Refill of the unit it holds, or Change from another unit,
		/// whose units are given back at their price.
		/// </summary>
		public virtual global::evtedor.modules._UnitsModule.RecruitType recruitType(object units, string unitId) {
			// A squad with no kind, or with a kind but zero units trained and in training, counts
			// as New.
			if (field(units, "defId") == null || toInt(field(units, "count")) + toInt(field(units, "trainingCount")) == 0) {
				return global::evtedor.modules._UnitsModule.RecruitType.New;
			}
			
			string current = global::haxe.lang.Runtime.toString(field(units, "defId"));
			if (current == unitId) {
				return global::evtedor.modules._UnitsModule.RecruitType.Refill;
			}
			
			// The Change price covers both the trained and the training units of the old kind, at
			// the old unit's current level.
			return global::evtedor.modules._UnitsModule.RecruitType.Change(global::evtedor.ResourceTools.mul(field(this.unitLevel(current), "buyCost"), toInt(field(units, "count")) + toInt(field(units, "trainingCount"))));
		}
		
		
		public virtual int recruitableCount(int groundId, string unitId) {
			object ground = this.context.storage._get(path("map", "items", global::haxe.root.Std.@string(groundId)));
			if (ground == null) {
				throw error("Нет тренировочного лагеря " + groundId);
			}
			
			global::haxe.root.Array levels = (global::haxe.root.Array) this.context.defs._get(path("mapItems", global::haxe.lang.Runtime.toString(field(ground, "defId")), "levels"));
			// The ground's level indexes its def's levels array to give the capacity.
			int capacity = toInt(field(levels.__get(toInt(field(ground, "level"))), "capacity"));
			// requiredSpace defaults to 1 and is never below 1, so the division below cannot be by
			// zero.
			int space = global::System.Math.Max(1, toInt(this.context.defs._get(path("units", unitId, "requiredSpace")), 1));
			object units = this.context.storage._get(path("self", "squads", global::haxe.root.Std.@string(groundId), "units"));
			// Units of another kind count as 0 used, since recruiting this kind replaces them.
			int used = field(units, "defId") != null && global::haxe.lang.Runtime.toString(field(units, "defId")) == unitId ? toInt(field(units, "count")) + toInt(field(units, "trainingCount")) : 0;
			// Example: capacity 10 with requiredSpace 3 fits 3 units, and with 2 of the same kind
			// already there, 1 more fits. Integer division drops the remainder, and the result is
			// never negative.
			return global::System.Math.Max(0, capacity / space - used);
		}
		
		
		public virtual object unitLevel(string unitId) {
			global::haxe.root.Array levels = (global::haxe.root.Array) this.context.defs._get(path("units", unitId, "levels"));
			if (levels == null) {
				throw error("Нет юнита " + unitId);
			}
			
			// The row is picked by the research module's current level for this unit.
			return levels.__get(this.context.modules.research.getUnitLevel(unitId));
		}
	}
}
