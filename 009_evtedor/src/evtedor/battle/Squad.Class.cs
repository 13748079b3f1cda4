namespace evtedor.battle {
	/// <summary>
	/// One of the attacker's squads: unitsCount units of unitsDef and maybe a hero. id is its
	/// index in the state's squads, extId the player's squad id (-1 for units an action brings).
	/// The deploy chain (Squad_deploy_180/137) creates the hero first, then one unit every few
	/// steps; a self-deployed squad walks in from behind the border point.
	/// </summary>
	public class Squad : global::haxe.lang.HxObject {
		public Squad(int id, SquadState state) {
			State st = State.instance;
			this.id = id;
			this.extId = state.id;
			this.def = state.def;
			this.hero = state.hero;
			this.unitsDef = state.def == null ? null : (UnitDef) st.defs.units.@get(state.def);
			this.unitsLevel = state.level;
			this.unitsCount = this.unitsDef == null ? 0 : state.count;
			this.selfdeployed = st.mapDef != null && st.mapDef.selfdeployed != null && state.def != null && st.mapDef.selfdeployed.indexOf(state.def, null) >= 0;
			this.totalCount = this.unitsCount + (this.hero != null && this.hero.health > 0 ? 1 : 0);
			this.deployTimer = -1;
			this.buildingTargets = new global::evtedor.battle.entities.Entity[4];
			this.unitTargets = new global::evtedor.battle.entities.Entity[4];
			this.targetsAt = -1;
		}

		public int id;

		public int extId;

		public string def;

		public UnitDef unitsDef;

		public int unitsLevel;

		public int unitsCount;

		public HeroState hero;

		public bool selfdeployed;

		public bool deployed;

		/// <summary>
		/// Units (and hero) to deploy, units created so far and units placed so far.
		/// </summary>
		public int totalCount;

		public int deployedCount;

		public int deployedDone;

		public int deployTimer;

		public Vec2 deployDir;

		public Flare flare;

		/// <summary>
		/// Dead units, hero included, and dead units without the hero (the losses).
		/// </summary>
		public int deadCount;

		public int deadUnitsCount;

		/// <summary>
		/// Where the hero fell, or null.
		/// </summary>
		public Vec2 heroDiedAt;

		public global::evtedor.battle.entities.Unit leader;

		/// <summary>
		/// The four buildings and four defenders nearest to the leader, as of targetsAt.
		/// </summary>
		public global::evtedor.battle.entities.Entity[] buildingTargets;

		public global::evtedor.battle.entities.Entity[] unitTargets;

		public int targetsAt;

		/// <summary>
		/// Starts the deploy at the border point (map units). False when already deployed or
		/// empty.
		/// </summary>
		public virtual bool deploy(int x, int y) {
			if (this.deployed || this.totalCount <= 0) {
				return false;
			}
			this.deployed = true;
			State st = State.instance;
			ActionDef action = (ActionDef) st.defs.actions.@get("deploy");
			int delay = action == null ? 0 : action.delay;
			Vec2 borderPt = new Vec2(x, y);
			this.deployDir = st.inwardDir(x, y);
			Vec2 deployPt = borderPt;
			if (this.selfdeployed && this.unitsDef != null) {
				// The units start as far behind the border as they walk in delay ms.
				int len = (int) global::System.Math.Sqrt((double) this.deployDir.x * this.deployDir.x + (double) this.deployDir.y * this.deployDir.y);
				int howFar = this.unitsDef.speed * delay / 1000;
				deployPt = new Vec2(x - this.deployDir.x * howFar / len, y - this.deployDir.y * howFar / len);
			}
			UnitDef[] unitDef = new UnitDef[] { this.unitsDef };
			int[] unitLevel = new int[] { this.unitsLevel };
			UnitLevelDef[] unitLevelDef = new UnitLevelDef[1];
			Vec2[] deployPts = new Vec2[] { deployPt };
			global::haxe.lang.Function[] deployNext = new global::haxe.lang.Function[1];
			deployNext[0] = new Squad_deploy_137__Fun(unitLevelDef, unitLevel, unitDef, deployPts, deployNext, delay, borderPt, this);
			new Squad_deploy_180__Fun(unitLevelDef, unitLevel, unitDef, deployPts, deployNext[0], delay, borderPt, this).__hx_invoke0_o();
			return true;
		}

		/// <summary>
		/// Drops the squad from the air around the point after delay ms: each unit at a random
		/// time within period, landing duration ms later within spread of the point.
		/// </summary>
		public virtual void drop(int posX, int posY, int spread, int period, int duration, int delay) {
			this.deployed = true;
			State st = State.instance;
			st.addTimeout(st.time + delay, new Squad_drop_265__Fun(spread, posY, posX, period, duration, this));
		}

		public virtual void dropUnit(int posX, int posY, int spread, int duration, UnitDef def, int level, UnitLevelDef levelDef) {
			State st = State.instance;
			Vec2 pt = new Vec2(posX + st.random(2 * spread + 1) - spread, posY + st.random(2 * spread + 1) - spread);
			global::evtedor.battle.entities.Unit unit = (global::evtedor.battle.entities.Unit) def.ctor.__hx_invokeDynamic(new global::haxe.root.Array<object>(new object[] { def, level, pt.x, pt.y, this.id, st.nextUnitId, levelDef }));
			st.nextUnitId++;
			st.addAttacker(unit);
			this.deployedCount++;
			st.addTimeout(st.time + duration, new Squad_dropUnit_241__Fun(unit, pt, this));
		}

		public virtual void unitDied(global::evtedor.battle.entities.Unit unit) {
			this.deadCount++;
			if (unit.def.isHero) {
				this.heroDiedAt = new Vec2(unit.posX, unit.posY);
				if (this.hero != null) {
					this.hero.health = 0;
				}
			} else {
				this.deadUnitsCount++;
			}
		}

		/// <summary>
		/// The unit leaves the field; the event handler hears of it once it has walked off.
		/// </summary>
		public virtual void unitRetreated(global::evtedor.battle.entities.Unit unit) {
			State st = State.instance;
			st.removeAttacker(unit);
			st.addTimeout(st.time + 500, new Squad_unitRetreated_314__Fun(unit));
		}

		/// <summary>
		/// Fills buildingTargets and unitTargets around the leader, once a step.
		/// </summary>
		public virtual void getTargets() {
			State st = State.instance;
			if (this.targetsAt == st.time) {
				return;
			}
			this.targetsAt = st.time;
			if (this.leader == null || !global::evtedor.battle.entities.Unit.alive(this.leader) || this.leader.state == global::evtedor.battle.entities.UnitState.DEPLOYING) {
				this.leader = null;
				for (int i = 0; i < st.attackersCount; i++) {
					global::evtedor.battle.entities.Unit u = st.attackers[i];
					if (u.squadId == this.id && global::evtedor.battle.entities.Unit.alive(u) && u.state != global::evtedor.battle.entities.UnitState.DEPLOYING) {
						this.leader = u;
						break;
					}
				}
			}
			this.buildingTargets = new global::evtedor.battle.entities.Entity[4];
			this.unitTargets = new global::evtedor.battle.entities.Entity[4];
			if (this.leader == null) {
				return;
			}
			int[] worst = new int[] { int.MaxValue };
			int[] found = new int[1];
			int[] closestRangeSq = new int[] { int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue };
			st.objBVH.query(this.leader.posX, this.leader.posY, int.MaxValue, new Squad_getTargets_367__Fun(worst, found, closestRangeSq, this.buildingTargets, this));
			worst = new int[] { int.MaxValue };
			found = new int[1];
			closestRangeSq = new int[] { int.MaxValue, int.MaxValue, int.MaxValue, int.MaxValue };
			st.defendersBVH.query(this.leader.posX, this.leader.posY, int.MaxValue, new Squad_getTargets_391__Fun(worst, found, closestRangeSq, this.unitTargets, this));
		}
	}
}
