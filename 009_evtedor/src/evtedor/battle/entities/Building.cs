namespace evtedor.battle.entities {
	/// <summary>
	/// A map object with hit points. Destroying it gives the attacker's energyGain (x100) to the
	/// attacker's energy.
	/// </summary>
	public class Building : MapObject {
		public Building(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public int health;

		public override void initStats() {
			base.initStats();
			this.health = this.startPercent >= 0 ? this.stats.health * this.startPercent / 100 : this.stats.health;
		}

		/// <summary>
		/// Health stays within 0..stats.health. A destroyed building takes no more changes.
		/// </summary>
		public virtual void changeHealth(int delta, int energyGain) {
			if (this.health <= 0) {
				return;
			}
			this.health += delta;
			if (this.health > this.stats.health) {
				this.health = this.stats.health;
			}
			if (this.health <= 0) {
				this.health = 0;
				global::evtedor.battle.State state = global::evtedor.battle.State.instance;
				if (energyGain > 0) {
					state.energy += energyGain;
				}
				if (state.eventHandler != null) {
					state.eventHandler.ObjectDestroy(this.id);
				}
			}
		}
	}
}
