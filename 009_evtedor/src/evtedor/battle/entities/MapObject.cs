namespace evtedor.battle.entities {
	/// <summary>
	/// An object of the defender's map. Its ext box is its whole footprint; the min/max box, 4
	/// units inside it, is what blocks a unit's path. stats hold percent bonuses until initStats
	/// turns them into the values of the object's level.
	/// </summary>
	public class MapObject : Entity {
		public MapObject(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) {
			this.id = id;
			this._def = def;
			this.extId = state.id;
			this.level = state.level;
			this.stateId = state.state;
			this.startPercent = state.health;
			int size = def.size * 8;
			this.extMinX = state.x * 8;
			this.extMinY = state.y * 8;
			this.extMaxX = this.extMinX + size;
			this.extMaxY = this.extMinY + size;
			this.posX = this.extMinX + size / 2;
			this.posY = this.extMinY + size / 2;
			int inset = size > 8 ? 4 : 0;
			this.minX = this.extMinX + inset;
			this.minY = this.extMinY + inset;
			this.maxX = this.extMaxX - inset;
			this.maxY = this.extMaxY - inset;
			this.stats = new global::evtedor.battle.MapObjectStats();
		}

		public int extId;

		public int level;

		public string stateId;

		/// <summary>
		/// Health to start with in percent of the full health, or -1 for full.
		/// </summary>
		public int startPercent;

		public global::evtedor.battle.MapObjectStats stats;

		public int minX;

		public int minY;

		public int maxX;

		public int maxY;

		public int extMinX;

		public int extMinY;

		public int extMaxX;

		public int extMaxY;

		public global::evtedor.battle.MapObjectDef def {
			get { return (global::evtedor.battle.MapObjectDef) this._def; }
		}

		public global::evtedor.battle.MapObjectLevelDef levelDef {
			get { return (global::evtedor.battle.MapObjectLevelDef) this.def.levels.get(this.level); }
		}

		/// <summary>
		/// Applies the percent bonuses gathered in stats to the def and level values. Call once.
		/// For example health 1000 with a bonus of 20 gives 1200.
		/// </summary>
		public virtual void initStats() {
			global::evtedor.battle.MapObjectDef d = this.def;
			global::evtedor.battle.MapObjectLevelDef l = this.levelDef;
			int health = l == null ? 0 : l.health;
			int damage = l == null ? 0 : l.damage;
			int duration = l == null ? 0 : l.duration;
			this.stats.health = health + health * this.stats.health / 100;
			this.stats.damage = damage + damage * this.stats.damage / 100;
			this.stats.duration = duration + duration * this.stats.duration / 100;
			this.stats.shotDelay = d.shotDelay + d.shotDelay * this.stats.shotDelay / 100;
			this.stats.period = d.period + d.period * this.stats.period / 100;
			this.stats.burstReload = d.burstReload + d.burstReload * this.stats.burstReload / 100;
		}

		/// <summary>
		/// One simulation step; an object with nothing to do does nothing.
		/// </summary>
		public virtual void update() {
		}

		/// <summary>
		/// Squared distance from a point to the ext box; 0 inside.
		/// </summary>
		public virtual int extDistSq(int px, int py) {
			int dx = px < this.extMinX ? this.extMinX - px : (px > this.extMaxX ? px - this.extMaxX : 0);
			int dy = py < this.extMinY ? this.extMinY - py : (py > this.extMaxY ? py - this.extMaxY : 0);
			return dx * dx + dy * dy;
		}
	}
}
