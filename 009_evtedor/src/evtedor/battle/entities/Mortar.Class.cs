namespace evtedor.battle.entities {
	/// <summary>
	/// Shoots at the point where its target stands; the shell hurts every attacker within
	/// damageRange of that point.
	/// </summary>
	public class Mortar : Turret {
		public Mortar(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public override void makeShot(Unit target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(target.posX, target.posY);
			this.shotAt(target.posX, target.posY, delay);
			state.addTimeout(state.time + delay, new Mortar_makeShot_19__Fun(target.posY, target.posX, this.stats.damage, this));
		}
	}
}
