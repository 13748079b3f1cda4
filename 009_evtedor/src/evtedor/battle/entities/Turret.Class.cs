namespace evtedor.battle.entities {
	/// <summary>
	/// A defence building: every stats.period ms it picks an attacker between its rangeMin and
	/// rangeMax and shoots; the shot lands after shotDelay plus the projectile's flight.
	/// </summary>
	public class Turret : Building {
		public Turret(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}

		public int nextShotAt;

		public override void update() {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (this.health <= 0 || this.stats.damage <= 0 || this.def.rangeMax <= 0 || state.time < this.nextShotAt) {
				return;
			}
			Unit target = this.def.targetThreshold > 0 ? this.thresholdTarget() : this.closestTarget();
			if (target == null) {
				return;
			}
			this.makeShot(target);
			this.nextShotAt = state.time + this.reload();
		}

		public virtual int reload() {
			return this.stats.period > 0 ? this.stats.period : 1000;
		}

		public virtual Unit closestTarget() {
			int[] closestRangeSq = new int[] { this.def.rangeMax * this.def.rangeMax };
			Unit[] closestObj = new Unit[1];
			global::evtedor.battle.State.instance.attackersBVH.query(this.posX, this.posY, closestRangeSq[0], new Turret_closestTarget_65__Fun(this.def.rangeMin * this.def.rangeMin, closestRangeSq, closestObj, this));
			return closestObj[0];
		}

		/// <summary>
		/// Of the four nearest attackers in range, the nearest whose full health reaches
		/// targetThreshold, else the nearest.
		/// </summary>
		public virtual Unit thresholdTarget() {
			int maxRangeSq = this.def.rangeMax * this.def.rangeMax;
			int[] worstClosestRangeSq = new int[] { maxRangeSq };
			int[] found = new int[1];
			int[] closestRangeSq = new int[] { maxRangeSq, maxRangeSq, maxRangeSq, maxRangeSq };
			Unit[] closest = new Unit[4];
			global::evtedor.battle.State.instance.attackersBVH.query(this.posX, this.posY, maxRangeSq, new Turret_thresholdTarget_91__Fun(worstClosestRangeSq, this.def.rangeMin * this.def.rangeMin, found, closestRangeSq, closest, this));
			for (int i = 0; i < 4; i++) {
				if (closest[i] != null && closest[i].stats.health >= this.def.targetThreshold) {
					return closest[i];
				}
			}
			return closest[0];
		}

		/// <summary>
		/// Time from firing to the hit on a point, in ms.
		/// </summary>
		public virtual int hitDelay(int x, int y) {
			int flight = 0;
			if (this.def.projectileSpeed > 0) {
				int dx = x - this.posX;
				int dy = y - this.posY;
				flight = (int) (global::System.Math.Sqrt((double) dx * dx + (double) dy * dy) * 1000 / this.def.projectileSpeed);
			}
			return this.stats.shotDelay + flight;
		}

		public virtual void makeShot(Unit target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(target.posX, target.posY);
			if (state.eventHandler != null) {
				state.eventHandler.ObjectShotOn(this.id, target.id, delay);
			}
			state.addTimeout(state.time + delay, new Turret_makeShot_197__Fun(target, this.stats.damage));
		}

		/// <summary>
		/// Tells the event handler of a shot at a point.
		/// </summary>
		public virtual void shotAt(int x, int y, int delay) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (state.eventHandler != null) {
				state.eventHandler.ObjectShotAt(this.id, new global::evtedor.battle.Vec2f(x / 8.0, y / 8.0), delay);
			}
		}
	}
}
