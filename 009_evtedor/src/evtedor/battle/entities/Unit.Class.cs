namespace evtedor.battle.entities {
	/// <summary>
	/// A soldier, vehicle or hero. An attacker belongs to a squad (squadId is its index in the
	/// state's squads); a defender (a defending hero) has squadId -1. Each step it picks a target,
	/// walks to it and shoots every stats.period ms once the target is in reach.
	/// </summary>
	public class Unit : Entity {
		public Unit(global::evtedor.battle.UnitDef def, int level, int x, int y, int squadId, int id, global::evtedor.battle.UnitLevelDef levelDef) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			this._def = def;
			this.level = level;
			this.posX = x;
			this.posY = y;
			this.squadId = squadId;
			this.id = id;
			this.state = UnitState.DEPLOYING;
			global::evtedor.battle.Squad squad = this.squad;
			// Before init the stats hold percent bonuses: those the squad's skills and perks give.
			this.stats = new global::evtedor.battle.UnitStats(def);
			global::evtedor.battle.SquadStats mods = squad != null && squadId < state.mods.squads.Length ? state.mods.squads[squadId] : null;
			global::evtedor.battle.UnitStats bonus = mods == null ? null : (def.isHero ? mods.hero : mods.unit);
			if (bonus != null) {
				this.stats.health = bonus.health;
				this.stats.damage = bonus.damage;
				this.stats.heal = bonus.heal;
				this.stats.speed = bonus.speed;
				this.stats.shotDelay = bonus.shotDelay;
				this.stats.period = bonus.period;
				this.stats.burstReload = bonus.burstReload;
				this.stats.mineArmour = bonus.mineArmour;
				this.stats.energyGain = bonus.energyGain;
			}
			if (levelDef != null) {
				// A hero: its level def carries the hero's health and damage x100.
				global::evtedor.battle.UnitStats squadUnit = null;
				if (squad != null && squad.unitsDef != null) {
					squadUnit = new global::evtedor.battle.UnitStats(squad.unitsDef);
					squadUnit.initCommon();
				}
				this.stats.initHero(levelDef.health / 100, levelDef.damage / 100, squadUnit);
			} else {
				this.stats.initUnit(level);
			}
			this.health = this.stats.health;
			if (state.eventHandler != null) {
				state.eventHandler.UnitCreate(def.name, id, this.pos, squad == null ? -1 : squad.extId);
			}
		}

		public int squadId;

		public int level;

		public int health;

		public global::evtedor.battle.UnitStats stats;

		public UnitState state;

		public int smokeCount;

		public int shockCount;

		public Entity target;

		public int nextShotAt;

		public int nextPathAt;

		public bool moving;

		public int moveFromX;

		public int moveFromY;

		public int moveStartAt;

		public int subGoalX;

		public int subGoalY;

		public int moveEndAt;

		public bool hasGoal;

		/// <summary>
		/// A forced goal (a flare) is walked to before any target is looked for.
		/// </summary>
		public bool forcedGoal;

		public int goalX;

		public int goalY;

		public int explodeRange;

		public int explodeDamage;

		public global::evtedor.battle.UnitDef def {
			get { return (global::evtedor.battle.UnitDef) this._def; }
		}

		public global::evtedor.battle.Squad squad {
			get { return this.squadId >= 0 ? (global::evtedor.battle.Squad) global::evtedor.battle.State.instance.squads.__get(this.squadId) : null; }
		}

		public bool defender {
			get { return this.squadId < 0; }
		}

		/// <summary>
		/// Puts the unit on the field at the point, ready to act.
		/// </summary>
		public virtual void deployAt(global::evtedor.battle.Vec2 pt) {
			this.posX = pt.x;
			this.posY = pt.y;
			this.moving = false;
			this.state = UnitState.IDLE;
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (state.eventHandler != null) {
				state.eventHandler.UnitStop(this.id, this.pos);
			}
		}

		/// <summary>
		/// Sends the unit to a point; mode 2 (a flare) makes it walk there before fighting.
		/// </summary>
		public virtual void orderTargetPos(int x, int y, int mode) {
			this.goalX = x;
			this.goalY = y;
			this.hasGoal = true;
			this.forcedGoal = mode > 1;
			if (this.forcedGoal) {
				this.target = null;
			}
		}

		/// <summary>
		/// Walks in a straight line to the point, arriving duration ms from now.
		/// </summary>
		public virtual void moveToSubgoal(int x, int y, int duration, object onArrive) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			this.moveFromX = this.posX;
			this.moveFromY = this.posY;
			this.moveStartAt = state.time;
			this.subGoalX = x;
			this.subGoalY = y;
			this.moveEndAt = state.time + (duration > 0 ? duration : 1);
			this.moving = true;
			if (state.eventHandler != null) {
				state.eventHandler.UnitMove(this.id, this.pos, this.moveStartAt, new global::evtedor.battle.Vec2f(x / 8.0, y / 8.0), this.moveEndAt);
			}
		}

		public virtual void stopMove() {
			this.moving = false;
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (state.eventHandler != null) {
				state.eventHandler.UnitStop(this.id, this.pos);
			}
		}

		public virtual void advanceMove() {
			int time = global::evtedor.battle.State.instance.time;
			if (time >= this.moveEndAt) {
				this.posX = this.subGoalX;
				this.posY = this.subGoalY;
				this.moving = false;
				return;
			}
			long done = time - this.moveStartAt;
			long all = this.moveEndAt - this.moveStartAt;
			this.posX = this.moveFromX + (int) ((this.subGoalX - this.moveFromX) * done / all);
			this.posY = this.moveFromY + (int) ((this.subGoalY - this.moveFromY) * done / all);
		}

		/// <summary>
		/// One simulation step.
		/// </summary>
		public virtual void update() {
			if (this.health <= 0 || this.state == UnitState.DEAD || this.state == UnitState.RETREATED) {
				return;
			}
			if (this.moving) {
				this.advanceMove();
			}
			if (this.state == UnitState.DEPLOYING || this.shockCount > 0) {
				return;
			}
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (this.forcedGoal) {
				if (this.posX == this.goalX && this.posY == this.goalY) {
					this.forcedGoal = false;
				} else {
					if (!this.moving) {
						this.moveTo(this.goalX, this.goalY);
					}
					return;
				}
			}
			if (this.target != null && !Unit.alive(this.target)) {
				this.target = null;
			}
			if (this.target == null) {
				this.target = this.defender ? this.selectDefenderTarget() : this.chooseTarget();
			}
			if (this.target == null) {
				if (this.hasGoal && !this.moving && (this.posX != this.goalX || this.posY != this.goalY)) {
					this.moveTo(this.goalX, this.goalY);
				}
				this.state = this.moving ? UnitState.MOVING : UnitState.IDLE;
				return;
			}
			int range = this.def.range;
			if (this.distSqTo(this.target) <= range * range) {
				if (this.moving) {
					this.stopMove();
				}
				if (this.state != UnitState.ATTACKING) {
					this.state = UnitState.ATTACKING;
					if (state.eventHandler != null) {
						state.eventHandler.UnitAttack(this.id, this.target.id, this.target is Building);
					}
				}
				if (state.time >= this.nextShotAt) {
					this.fire(this.target);
					this.nextShotAt = state.time + (this.stats.period > 0 ? this.stats.period : 1000);
				}
			} else if (!this.moving || state.time >= this.nextPathAt) {
				this.state = UnitState.MOVING;
				this.nextPathAt = state.time + this.def.targetUpdatePeriod;
				Building building = this.target as Building;
				if (building == null) {
					this.moveTo(this.target.posX, this.target.posY);
				} else {
					// The nearest point of the building's footprint.
					this.moveTo(global::System.Math.Min(global::System.Math.Max(this.posX, building.extMinX), building.extMaxX), global::System.Math.Min(global::System.Math.Max(this.posY, building.extMinY), building.extMaxY));
				}
			}
		}

		/// <summary>
		/// Walks toward the point, unless a building other than the target stands in the way: an
		/// attacker then takes that building for its target.
		/// </summary>
		public virtual void moveTo(int x, int y) {
			this.subGoalX = x;
			this.subGoalY = y;
			MapObject blocker = this.defender ? null : this.updateSubGoal();
			if (blocker != null && blocker != this.target && !this.forcedGoal) {
				this.target = blocker;
				if (this.moving) {
					this.stopMove();
				}
				return;
			}
			int dx = x - this.posX;
			int dy = y - this.posY;
			int speed = this.stats.speed > 0 ? this.stats.speed : 1;
			this.moveToSubgoal(x, y, (int) (global::System.Math.Sqrt((double) dx * dx + (double) dy * dy) * 1000 / speed), null);
		}

		/// <summary>
		/// The first living building on the way from the unit to its sub-goal, or null.
		/// </summary>
		public virtual MapObject updateSubGoal() {
			int[] subGoalX = new int[] { this.subGoalX };
			int[] subGoalY = new int[] { this.subGoalY };
			global::evtedor.battle.HitResult[] closestHit = new global::evtedor.battle.HitResult[] { global::evtedor.battle.HitResult.failed };
			MapObject[] closest = new MapObject[1];
			global::evtedor.battle.State.instance.objBVH.raycast(this.posX, this.posY, this.subGoalX, this.subGoalY, 0, new Unit_updateSubGoal_265__Fun(subGoalY, subGoalX, closestHit, closest, this));
			return closest[0];
		}

		/// <summary>
		/// The nearest defender within the unit's aggro range, else the nearest of the squad's
		/// building targets.
		/// </summary>
		public virtual Entity chooseTarget() {
			global::evtedor.battle.Squad squad = this.squad;
			squad.getTargets();
			int aggro = this.def.aggroRange > this.def.range ? this.def.aggroRange : this.def.range;
			Entity best = null;
			int bestSq = aggro * aggro;
			for (int i = 0; i < 4; i++) {
				Entity e = squad.unitTargets[i];
				if (e != null && Unit.alive(e) && this.distSqTo(e) <= bestSq) {
					best = e;
					bestSq = this.distSqTo(e);
				}
			}
			if (best != null) {
				return best;
			}
			bestSq = int.MaxValue;
			for (int i = 0; i < 4; i++) {
				Entity e = squad.buildingTargets[i];
				if (e != null && Unit.alive(e) && this.distSqTo(e) < bestSq) {
					best = e;
					bestSq = this.distSqTo(e);
				}
			}
			return best;
		}

		/// <summary>
		/// A defender's target: the nearest living attacker within its aggro range.
		/// </summary>
		public virtual Unit selectDefenderTarget() {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int aggro = this.def.aggroRange > this.def.range ? this.def.aggroRange : this.def.range;
			int rangeSq = aggro * aggro;
			int[] worstClosestRangeSq = new int[] { rangeSq };
			int[] found = new int[1];
			int[] closestRangeSq = new int[] { rangeSq, rangeSq, rangeSq, rangeSq };
			int[] closest = new int[] { -1, -1, -1, -1 };
			state.attackersBVH.query(this.posX, this.posY, rangeSq, new Unit_selectDefenderTarget_669__Fun(worstClosestRangeSq, found, closestRangeSq, closest, this));
			return found[0] > 0 ? state.attackers[closest[0]] : null;
		}

		public virtual int distSqTo(Entity e) {
			MapObject o = e as MapObject;
			if (o != null) {
				return o.extDistSq(this.posX, this.posY);
			}
			int dx = e.posX - this.posX;
			int dy = e.posY - this.posY;
			return dx * dx + dy * dy;
		}

		public static bool alive(Entity e) {
			Unit u = e as Unit;
			if (u != null) {
				return u.health > 0 && u.state != UnitState.RETREATED;
			}
			Building b = e as Building;
			return b != null && b.health > 0;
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

		public virtual void fire(Entity target) {
			Building building = target as Building;
			if (building != null) {
				this.makeShot(building);
			} else {
				this.makeShotAtUnit((Unit) target);
			}
		}

		/// <summary>
		/// A shot at a building: stats.damage lands after the hit delay.
		/// </summary>
		public virtual void makeShot(Building target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(target.posX, target.posY);
			if (state.eventHandler != null) {
				state.eventHandler.UnitShotOn(this.id, target.id, true, delay);
			}
			state.addTimeout(state.time + delay, new Unit_makeShot_594__Fun(target, this.stats.damage, this));
		}

		public virtual void makeShotAtUnit(Unit target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int delay = this.hitDelay(target.posX, target.posY);
			if (state.eventHandler != null) {
				state.eventHandler.UnitShotOn(this.id, target.id, false, delay);
			}
			state.addTimeout(state.time + delay, new Unit_makeShotAtUnit_609__Fun(target, this.stats.damage));
		}

		/// <summary>
		/// Health stays within 0..stats.health; at 0 the unit dies.
		/// </summary>
		public virtual void changeHealth(int delta) {
			if (this.health <= 0) {
				return;
			}
			this.health += delta;
			if (this.health > this.stats.health) {
				this.health = this.stats.health;
			}
			if (this.health <= 0) {
				this.health = 0;
				this.die();
			}
		}

		public virtual void die() {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			this.state = UnitState.DEAD;
			this.moving = false;
			if (state.eventHandler != null) {
				state.eventHandler.UnitDestroy(this.id);
			}
			if (this.squad != null) {
				this.squad.unitDied(this);
			} else if (state.defenderHeroIds.exists(this.id)) {
				state.deadDefenderHeroes.set(this.id, true);
			}
			if (this.explodeRange > 0) {
				this.explode();
			}
		}

		/// <summary>
		/// An attacker's blast on death: explodeDamage to the defenders and buildings within
		/// explodeRange; mines there go off.
		/// </summary>
		public virtual void explode() {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int damageRangeSq = this.explodeRange * this.explodeRange;
			int[] rangeSq = new int[1];
			state.defendersBVH.query(this.posX, this.posY, damageRangeSq, new Unit_explode_172__Fun(rangeSq, damageRangeSq, this.explodeDamage, this));
			state.objBVH.query(this.posX, this.posY, damageRangeSq, new Unit_explode_186__Fun(rangeSq, damageRangeSq, damageRangeSq, this.explodeDamage, this));
		}

		/// <summary>
		/// enter null or true starts a shock (the unit stops acting), false ends one.
		/// </summary>
		public virtual void shock(object enter) {
			bool on = enter == null || global::haxe.lang.Runtime.toBool(enter);
			this.shockCount += on ? 1 : -1;
			if (this.shockCount < 0) {
				this.shockCount = 0;
			}
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			if (state.eventHandler != null) {
				state.eventHandler.UnitShock(this.id, on);
			}
		}

		/// <summary>
		/// Leaves the battle: the unit stops and its squad reports it gone.
		/// </summary>
		public virtual void retreat() {
			if (this.health <= 0 || this.state == UnitState.RETREATED) {
				return;
			}
			this.state = UnitState.RETREATED;
			this.moving = false;
			this.squad.unitRetreated(this);
		}
	}
}
