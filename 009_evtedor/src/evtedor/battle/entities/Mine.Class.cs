namespace evtedor.battle.entities {
	/// <summary>
	/// A hidden charge: an attacker within rangeMax (the trigger range) sets it off, and shotDelay
	/// ms later it hurts every attacker within damageRange, less their mine armour.
	/// </summary>
	public class Mine : MapObject {
		public Mine(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public bool triggered;

		public override void update() {
			if (this.triggered) {
				return;
			}
			int triggerRangeSq = this.def.rangeMax * this.def.rangeMax;
			if (global::evtedor.battle.State.instance.attackersBVH.query(this.posX, this.posY, triggerRangeSq, new Mine_update_24__Fun(triggerRangeSq, this)) < 0) {
				this.trigger();
			}
		}

		public virtual void trigger() {
			if (this.triggered) {
				return;
			}
			this.triggered = true;
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			state.addTimeout(state.time + this.stats.shotDelay, new Mine_trigger_46__Fun(this));
		}
	}
}
