namespace evtedor.battle.entities {
	/// <summary>
	/// Fires a burst of burstLength rockets at the target's point, period ms apart, then reloads
	/// for burstReload ms. Each rocket hurts the attackers within damageRange of the point.
	/// </summary>
	public class RocketLauncher : Turret {
		public RocketLauncher(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public override int reload() {
			return this.stats.burstReload > 0 ? this.stats.burstReload : base.reload();
		}

		public override void makeShot(Unit target) {
			int burst = this.levelDef.burstLength > 0 ? this.levelDef.burstLength : 1;
			int delay = this.hitDelay(target.posX, target.posY);
			for (int i = 0; i < burst; i++) {
				this.launchRocket(target.posX, target.posY, delay + i * this.stats.period);
			}
		}

		public virtual void launchRocket(int hitX, int hitY, int delay) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			this.shotAt(hitX, hitY, delay);
			state.addTimeout(state.time + delay, new RocketLauncher_launchRocket_21__Fun(hitY, hitX, this.stats.damage, this));
		}
	}
}
