namespace evtedor.battle {
	/// <summary>
	/// A map object type at the levels the map uses. size is in cells; ranges in map units (8 a
	/// cell); times in ms. ctor builds the entity class its battle type names.
	/// </summary>
	public class MapObjectDef : global::haxe.lang.HxObject {
		public MapObjectDef() {
		}

		/// <summary>
		/// The def's id, set when the battle starts.
		/// </summary>
		public string name;

		public string type;

		public int size;

		public string destroyedPrefab;

		public global::haxe.ds.IntMap levels;

		public int rangeMin;

		public int rangeMax;

		public int shotDelay;

		public int projectileSpeed;

		public int period;

		public int damageRange;

		public int damageDist;

		public int damageAngle;

		public int targetSearchPeriod;

		public int targetUpdatePeriod;

		public int targetThreshold;

		public int spread;

		public int dotPercent;

		public int gunHealth;

		public int burstReload;

		/// <summary>
		/// The footprint's side in cells.
		/// </summary>
		public virtual int getRealSize() {
			return this.size;
		}

		public global::haxe.lang.Function ctor {
			get { return new MapObjectDef_ctor_Fun(); }
		}
	}

	/// <summary>
	/// Builds a map object from (def, state, id).
	/// </summary>
	public class MapObjectDef_ctor_Fun : global::haxe.lang.Function {
		public MapObjectDef_ctor_Fun() : base(3, 0) {
		}

		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			MapObjectDef def = (MapObjectDef) __fn_dyn1;
			ObjectState state = (ObjectState) __fn_dyn2;
			int id = __fn_dyn3 == global::haxe.lang.Runtime.undefined ? (int) __fn_float3 : global::haxe.lang.Runtime.toInt(__fn_dyn3);
			switch (def.type) {
				case "HQ":
					return new global::evtedor.battle.entities.HQ(def, state, id);
				case "Mine":
					return new global::evtedor.battle.entities.Mine(def, state, id);
				case "Mortar":
					return new global::evtedor.battle.entities.Mortar(def, state, id);
				case "RocketLauncher":
					return new global::evtedor.battle.entities.RocketLauncher(def, state, id);
				case "TeslaGun":
					return new global::evtedor.battle.entities.TeslaGun(def, state, id);
				case "Turret":
				case "MachineGun":
				case "LaserGun":
				case "AcidGun":
				case "FlameGun":
					return new global::evtedor.battle.entities.Turret(def, state, id);
				default:
					return new global::evtedor.battle.entities.Building(def, state, id);
			}
		}
	}
}
