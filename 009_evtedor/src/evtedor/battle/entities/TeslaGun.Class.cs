namespace evtedor.battle.entities {
	/// <summary>
	/// Strikes the attackers within damageRange of its target, shocking them for stats.duration
	/// ms.
	/// </summary>
	public class TeslaGun : Turret {
		public TeslaGun(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public override void makeShot(Unit target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(target.posX, target.posY);
			this.shotAt(target.posX, target.posY, delay);
			state.addTimeout(state.time + delay, new TeslaGun_makeShot_18__Fun(target.posY, target.posX, this));
		}
	}
}
