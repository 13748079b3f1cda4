namespace evtedor.battle {
	/// <summary>
	/// A unit or hero type. Distances are in map units (8 a cell), speed in map units a second,
	/// times in ms. ctor builds the entity class its battle type names.
	/// </summary>
	public class UnitDef : global::haxe.lang.HxObject {
		public UnitDef() {
			this.targetSearchPeriod = 1000;
			this.targetUpdatePeriod = 500;
		}

		/// <summary>
		/// The def's id, set when the battle starts.
		/// </summary>
		public string name;

		public string prefab;

		public string type;

		public int cellSize;

		public int speed;

		public int rangeMin;

		public int rangeMax;

		public int aggroRange;

		public int deployCost;

		public int period;

		public int shotDelay;

		public int projectileSpeed;

		public int damageRange;

		public int damageDist;

		public int damageAngle;

		public int healRange;

		public int damageRangeUnit;

		public int burstLength;

		public int burstReload;

		public int spread;

		public int targetSearchPeriod;

		public int targetUpdatePeriod;

		public int hitHeal;

		public int priority;

		public int squadSpeed;

		public bool isHero;

		public global::haxe.ds.IntMap levels;

		public int damageRangeSq {
			get { return this.damageRange * this.damageRange; }
		}

		/// <summary>
		/// The attack reach: attackRangeMax where the def has one, else attackRange.
		/// </summary>
		public int range {
			get { return this.rangeMax > this.rangeMin ? this.rangeMax : this.rangeMin; }
		}

		public global::haxe.lang.Function ctor {
			get { return new UnitDef_ctor_Fun(); }
		}
	}

	/// <summary>
	/// Builds a unit from (def, level, x, y, squadId, id, levelDef).
	/// </summary>
	public class UnitDef_ctor_Fun : global::haxe.lang.Function {
		public UnitDef_ctor_Fun() : base(7, 0) {
		}

		public override object __hx_invokeDynamic(global::haxe.root.Array args) {
			UnitDef def = (UnitDef) args.__get(0);
			int level = global::haxe.lang.Runtime.toInt(args.__get(1));
			int x = global::haxe.lang.Runtime.toInt(args.__get(2));
			int y = global::haxe.lang.Runtime.toInt(args.__get(3));
			int squadId = global::haxe.lang.Runtime.toInt(args.__get(4));
			int id = global::haxe.lang.Runtime.toInt(args.__get(5));
			UnitLevelDef levelDef = (UnitLevelDef) args.__get(6);
			switch (def.type) {
				case "Tank":
					return new global::evtedor.battle.entities.Tank(def, level, x, y, squadId, id, levelDef);
				case "MachineGunner":
					return new global::evtedor.battle.entities.MachineGunner(def, level, x, y, squadId, id, levelDef);
				default:
					return new global::evtedor.battle.entities.Unit(def, level, x, y, squadId, id, levelDef);
			}
		}
	}
}
