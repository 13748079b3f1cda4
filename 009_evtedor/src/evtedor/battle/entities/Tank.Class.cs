namespace evtedor.battle.entities {
	/// <summary>
	/// Fires shells at its target's point; each hurts the buildings and defenders within
	/// damageRange of it.
	/// </summary>
	public class Tank : Unit {
		public Tank(global::evtedor.battle.UnitDef def, int level, int x, int y, int squadId, int id, global::evtedor.battle.UnitLevelDef levelDef) : base(def, level, x, y, squadId, id, levelDef) {
		}

		public override void fire(Entity target) {
			this.launchRocket(target.posX, target.posY);
		}

		public virtual void launchRocket(int hitX, int hitY) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(hitX, hitY);
			if (state.eventHandler != null) {
				state.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f(hitX / 8.0, hitY / 8.0), delay);
			}
			state.addTimeout(state.time + delay, new Tank_launchRocket_19__Fun(hitY, hitX, this.stats.damage, this));
		}
	}
}
