namespace evtedor.battle {
	/// <summary>
	/// A running battle, built from its defs and init state; State.instance is the current one.
	/// update(time) steps it in STEP ms steps, so the same init state and the same actions at
	/// the same times always give the same battle (replays rest on it). Positions are in map
	/// units, 8 a cell; energy is x100.
	/// </summary>
	public class State : global::haxe.lang.HxObject {
		public State(Defs defs, InitState init, IEventHandler eventHandler) {
			State.instance = this;
			this.defs = defs;
			this.init = init;
			this.eventHandler = eventHandler;
			this.seed = init.seed;
			this.energy = init.energy;
			this.mapDef = (MapDef) defs.maps.@get(init.mapId);
			this.attackFlagIcon = init.attackFlagIcon;
			this.defenceFlagIcon = init.defenceFlagIcon;
			this.attackers = new global::evtedor.battle.entities.Unit[16];
			this.defenders = new global::evtedor.battle.entities.Unit[4];
			this.timeout = new TimeoutEvent[16];
			this.endTimeout = -1;
			this.attackersBVH = new KDTree_evtedor_battle_entities_Unit(8);
			this.defendersBVH = new KDTree_evtedor_battle_entities_Unit(8);
			this.deadDefenderHeroes = new global::haxe.ds.IntMap();
			this.defenderHeroIds = new global::haxe.ds.IntMap();
			this.actionUses = new global::haxe.ds.StringMap();
			State.nameDefs(defs.units);
			State.nameDefs(defs.heroes);
			State.nameDefs(defs.objects);
			this.initSquads();
			this.initObjects();
		}

		// One battle a thread: the server stand-in, in the same process, plays battles again on its own.
		[global::System.ThreadStatic]
		public static State instance;

		/// <summary>
		/// Written first in every replay, so a reader can refuse one of another version.
		/// </summary>
		public const int VERSION = 1;

		public const int STEP = 50;

		/// <summary>
		/// Battle time, in ms, after which the attacker has lost.
		/// </summary>
		public const int DURATION = 180000;

		/// <summary>
		/// From the battle's outcome to its result, in ms.
		/// </summary>
		public const int END_DELAY = 2000;

		public Defs defs;

		public InitState init;

		public MapDef mapDef;

		public IEventHandler eventHandler;

		public int time;

		public int timerTime;

		public bool timerStopped;

		public int seed;

		public int energy;

		public string attackFlagIcon;

		public string defenceFlagIcon;

		public global::haxe.root.Array squads;

		public AttackerMods mods;

		/// <summary>
		/// The player's actions at their levels, boosts included, by action id (mods.abils).
		/// </summary>
		public global::haxe.ds.StringMap actions;

		public global::evtedor.battle.entities.MapObject[] objects;

		public global::evtedor.battle.entities.HQ hq;

		public global::evtedor.battle.entities.Unit[] attackers;

		public int attackersCount;

		public global::evtedor.battle.entities.Unit[] defenders;

		public int defendersCount;

		public KDTree_evtedor_battle_entities_Unit attackersBVH;

		public KDTree_evtedor_battle_entities_Unit defendersBVH;

		public BVH_evtedor_battle_entities_MapObject objBVH;

		public TimeoutEvent[] timeout;

		public int timeoutCount;

		public int nextTimeoutId;

		public int nextUnitId;

		/// <summary>
		/// The id of the pending end-of-battle event, or -1.
		/// </summary>
		public int endTimeout;

		public bool retreat;

		public ProcessResult result;

		/// <summary>
		/// Defender hero unit id to hero id, and the ids of those that fell.
		/// </summary>
		public global::haxe.ds.IntMap defenderHeroIds;

		public global::haxe.ds.IntMap deadDefenderHeroes;

		/// <summary>
		/// How often each action has been used: each use costs costInc more.
		/// </summary>
		public global::haxe.ds.StringMap actionUses;

		#region Setup

		private static void nameDefs(global::haxe.ds.StringMap defs) {
			if (defs == null) {
				return;
			}
			foreach (string key in State.keys(defs)) {
				object def = defs.@get(key);
				if (def is UnitDef) {
					((UnitDef) def).name = key;
				} else if (def is MapObjectDef) {
					((MapObjectDef) def).name = key;
				}
			}
		}

		/// <summary>
		/// The keys of a map, in the map's own order.
		/// </summary>
		public static global::System.Collections.Generic.List<string> keys(global::haxe.ds.StringMap map) {
			global::System.Collections.Generic.List<string> list = new global::System.Collections.Generic.List<string>();
			if (map == null) {
				return list;
			}
			object it = map.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(it, "hasNext", 407283053, null))) {
				list.Add(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.callField(it, "next", 1224901875, null)));
			}
			return list;
		}

		/// <summary>
		/// Builds the squads and the percent bonuses their units get from hero skills and perks.
		/// </summary>
		private void initSquads() {
			this.squads = new global::haxe.root.Array();
			this.mods = new AttackerMods();
			this.mods.squads = new SquadStats[this.init.squads.length];
			this.mods.abils = new global::haxe.ds.StringMap();
			this.actions = this.mods.abils;
			foreach (string action in State.keys(this.defs.actions)) {
				int level = this.init.actions != null && this.init.actions.exists(action) ? global::haxe.lang.Runtime.toInt(this.init.actions.@get(action)) : 0;
				AbilStats stats = new AbilStats(level);
				ActionDef def = (ActionDef) this.defs.actions.@get(action);
				ActionLevelDef levelDef = def.levels == null ? null : (ActionLevelDef) def.levels.@get(level);
				if (levelDef != null) {
					stats.count = levelDef.count;
					stats.duration = levelDef.duration;
					stats.damage = levelDef.damage;
					stats.cooldown = levelDef.cooldown;
					stats.cooldownInc = levelDef.cooldownInc;
				}
				this.mods.abils.@set(action, stats);
			}
			for (int i = 0; i < this.init.squads.length; i++) {
				Squad squad = new Squad(i, (SquadState) this.init.squads.__get(i));
				this.squads.push(squad);
				SquadStats stats = new SquadStats();
				stats.unit = squad.unitsDef == null ? null : new UnitStats(squad.unitsDef);
				UnitDef heroDef = squad.hero == null ? null : (UnitDef) this.defs.heroes.@get(squad.hero.def);
				stats.hero = heroDef == null ? null : new UnitStats(heroDef);
				this.mods.squads[i] = stats;
			}
			for (int i = 0; i < this.squads.length; i++) {
				Squad squad = (Squad) this.squads.__get(i);
				if (squad.hero != null && squad.hero.skill != null) {
					this.applyAttackerSkill((global::evtedor.battle.skills.SkillDef) this.defs.skills.@get(squad.hero.skill.def), squad.hero.skill.power, i);
				}
			}
			foreach (string perk in State.keys(this.init.attackerPerks)) {
				this.applyAttackerSkill((global::evtedor.battle.skills.SkillDef) this.defs.skills.@get(perk), global::haxe.lang.Runtime.toInt(this.init.attackerPerks.@get(perk)), -1);
			}
		}

		/// <summary>
		/// A unit boost reaches the units of its own squad, or of every squad when it is global or
		/// a perk (own -1), limited to unitId where it names one; with hero set it reaches the
		/// squad's hero too. An ability boost changes that action's stats.
		/// </summary>
		private void applyAttackerSkill(global::evtedor.battle.skills.SkillDef skill, int power, int own) {
			global::evtedor.battle.skills.UnitBoost unitBoost = skill as global::evtedor.battle.skills.UnitBoost;
			if (unitBoost != null) {
				for (int i = 0; i < this.squads.length; i++) {
					Squad squad = (Squad) this.squads.__get(i);
					SquadStats stats = this.mods.squads[i];
					if (!unitBoost.@global && own != -1 && i != own) {
						continue;
					}
					if (stats.unit != null && (unitBoost.unitId == null || unitBoost.unitId == squad.def)) {
						unitBoost.mod(stats.unit, power);
					}
					if (i == own && unitBoost.hero && stats.hero != null) {
						unitBoost.mod(stats.hero, power);
					}
				}
			}
			global::evtedor.battle.skills.AbilBoost abilBoost = skill as global::evtedor.battle.skills.AbilBoost;
			if (abilBoost != null && abilBoost.abil != null && this.mods.abils.exists(abilBoost.abil)) {
				abilBoost.mod((AbilStats) this.mods.abils.@get(abilBoost.abil), power);
			}
		}

		/// <summary>
		/// Builds the map objects and the defending heroes, applies the defender's perks and the
		/// heroes' building boosts, then fixes the objects' stats.
		/// </summary>
		private void initObjects() {
			global::System.Collections.Generic.List<global::evtedor.battle.entities.MapObject> list = new global::System.Collections.Generic.List<global::evtedor.battle.entities.MapObject>();
			for (int i = 0; i < this.init.objects.length; i++) {
				ObjectState os = (ObjectState) this.init.objects.__get(i);
				MapObjectDef def = (MapObjectDef) this.defs.objects.@get(os.def);
				if (def == null) {
					continue;
				}
				global::evtedor.battle.entities.MapObject obj = (global::evtedor.battle.entities.MapObject) def.ctor.__hx_invoke3_o(0.0, def, 0.0, os, list.Count, global::haxe.lang.Runtime.undefined);
				list.Add(obj);
				if (obj is global::evtedor.battle.entities.HQ) {
					this.hq = (global::evtedor.battle.entities.HQ) obj;
				}
			}
			this.objects = list.ToArray();
			this.objBVH = new BVH_evtedor_battle_entities_MapObject(null);
			this.objBVH.build(this.objects);
			foreach (string perk in State.keys(this.init.defenderPerks)) {
				global::evtedor.battle.skills.BuildingBoost boost = this.defs.skills.@get(perk) as global::evtedor.battle.skills.BuildingBoost;
				if (boost == null) {
					continue;
				}
				foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
					if ((boost.def == null || boost.def == obj.def.name) && (boost.type == null || boost.type == obj.def.type)) {
						boost.mod(obj.stats, global::haxe.lang.Runtime.toInt(this.init.defenderPerks.@get(perk)));
					}
				}
			}
			for (int i = 0; this.init.heroes != null && i < this.init.heroes.length; i++) {
				HeroState hero = (HeroState) this.init.heroes.__get(i);
				UnitDef def = (UnitDef) this.defs.heroes.@get(hero.def);
				if (def == null || hero.health <= 0) {
					continue;
				}
				int x = hero.x * 8 + 4;
				int y = hero.y * 8 + 4;
				if (hero.skill != null && this.defs.skills.@get(hero.skill.def) is global::evtedor.battle.skills.BuildingBoost) {
					((global::evtedor.battle.skills.BuildingBoost) this.defs.skills.@get(hero.skill.def)).applyDefender(x, y, hero.skill.power);
				}
				UnitLevelDef levelDef = new UnitLevelDef();
				levelDef.health = hero.health * 100;
				levelDef.damage = hero.damage * 100;
				global::evtedor.battle.entities.Unit unit = (global::evtedor.battle.entities.Unit) def.ctor.__hx_invokeDynamic(new global::haxe.root.Array<object>(new object[] { def, hero.level, x, y, -1, this.nextUnitId++, levelDef }));
				unit.deployAt(new Vec2(x, y));
				if (this.defendersCount >= this.defenders.Length) {
					this.defenders = State.doubleVector_evtedor_battle_entities_Unit(this.defenders);
				}
				this.defenders[this.defendersCount++] = unit;
				this.defenderHeroIds.@set(unit.id, hero.heroId);
			}
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				obj.initStats();
				if (this.eventHandler != null) {
					this.eventHandler.ObjectCreate(obj.def.name, obj.id, obj.level, obj.stateId, new Vec2f(obj.extMinX / 8, obj.extMinY / 8));
				}
			}
		}

		#endregion

		#region Stepping

		/// <summary>
		/// Runs the battle up to the given battle time (ms), a whole step at a time.
		/// </summary>
		public virtual void update(int time) {
			while (this.time + State.STEP <= time && this.result == null) {
				this.step();
			}
		}

		public virtual void step() {
			this.time += State.STEP;
			if (!this.timerStopped) {
				this.timerTime += State.STEP;
			}
			this.runTimeouts();
			this.attackersBVH.build(this.attackers, this.attackersCount);
			this.defendersBVH.build(this.defenders, this.defendersCount);
			for (int i = 0; i < this.attackersCount; i++) {
				this.attackers[i].update();
			}
			for (int i = 0; i < this.defendersCount; i++) {
				this.defenders[i].update();
			}
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				obj.update();
			}
			this.checkEnd();
		}

		/// <summary>
		/// Runs the events that are due, earliest first; those at the same time in the order they
		/// were scheduled.
		/// </summary>
		private void runTimeouts() {
			while (true) {
				int next = -1;
				for (int i = 0; i < this.timeoutCount; i++) {
					TimeoutEvent e = this.timeout[i];
					if (e.at <= this.time && (next < 0 || e.at < this.timeout[next].at || (e.at == this.timeout[next].at && e.id < this.timeout[next].id))) {
						next = i;
					}
				}
				if (next < 0) {
					return;
				}
				TimeoutEvent due = this.timeout[next];
				this.removeTimeoutAt(next);
				due.fn.__hx_invoke0_o();
			}
		}

		private void removeTimeoutAt(int index) {
			global::System.Array.Copy(this.timeout, index + 1, this.timeout, index, this.timeoutCount - index - 1);
			this.timeout[--this.timeoutCount] = null;
		}

		/// <summary>
		/// Schedules fn at the battle time at; returns the event's id.
		/// </summary>
		public virtual int addTimeout(int at, global::haxe.lang.Function fn) {
			int id = this.nextTimeoutId++;
			if (this.timeoutCount >= this.timeout.Length) {
				this.timeout = State.doubleVector_evtedor_battle_TimeoutEvent(this.timeout);
			}
			this.timeout[this.timeoutCount++] = new TimeoutEvent(at, fn, id);
			return id;
		}

		public virtual void removeTimeout(int id) {
			for (int i = 0; i < this.timeoutCount; i++) {
				if (this.timeout[i].id == id) {
					this.removeTimeoutAt(i);
					return;
				}
			}
		}

		public static TimeoutEvent[] doubleVector_evtedor_battle_TimeoutEvent(TimeoutEvent[] v) {
			TimeoutEvent[] grown = new TimeoutEvent[v.Length > 0 ? v.Length * 2 : 1];
			global::System.Array.Copy(v, grown, v.Length);
			return grown;
		}

		public static global::evtedor.battle.entities.Unit[] doubleVector_evtedor_battle_entities_Unit(global::evtedor.battle.entities.Unit[] v) {
			global::evtedor.battle.entities.Unit[] grown = new global::evtedor.battle.entities.Unit[v.Length > 0 ? v.Length * 2 : 1];
			global::System.Array.Copy(v, grown, v.Length);
			return grown;
		}

		public virtual void addAttacker(global::evtedor.battle.entities.Unit unit) {
			if (this.attackersCount >= this.attackers.Length) {
				this.attackers = State.doubleVector_evtedor_battle_entities_Unit(this.attackers);
			}
			this.attackers[this.attackersCount++] = unit;
		}

		/// <summary>
		/// Takes a retreated unit off the field, keeping the others in order.
		/// </summary>
		public virtual void removeAttacker(global::evtedor.battle.entities.Unit unit) {
			int index = global::System.Array.IndexOf(this.attackers, unit, 0, this.attackersCount);
			if (index < 0) {
				return;
			}
			global::System.Array.Copy(this.attackers, index + 1, this.attackers, index, this.attackersCount - index - 1);
			this.attackers[--this.attackersCount] = null;
		}

		/// <summary>
		/// The battle's random numbers, 0 to n-1, from its seed: draws in the same order give the
		/// same numbers.
		/// </summary>
		public virtual int random(int n) {
			this.seed = ((this.seed * 9301 + 49297) & 134217727) % 233280;
			return (int) ((long) this.seed * n / 233280);
		}

		/// <summary>
		/// From the point toward the middle of the defender's objects; never zero.
		/// </summary>
		public virtual Vec2 inwardDir(int x, int y) {
			long sumX = 0;
			long sumY = 0;
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				sumX += obj.posX;
				sumY += obj.posY;
			}
			int n = this.objects.Length > 0 ? this.objects.Length : 1;
			int dx = (int) (sumX / n) - x;
			int dy = (int) (sumY / n) - y;
			return dx == 0 && dy == 0 ? new Vec2(1, 0) : new Vec2(dx, dy);
		}

		#endregion

		#region Actions

		/// <summary>
		/// The player's action at a point in cells: "deploy" (arg: the squad's extId), "retreat",
		/// "flare" (arg: a squad's extId, or -1 for all) or "paratroops". It costs the action's
		/// cost plus costInc for each earlier use. False when it can't be done now.
		/// </summary>
		public virtual bool doAction(string name, double x, double y, int arg) {
			ActionDef def = (ActionDef) this.defs.actions.@get(name);
			if (def == null || this.atEndBattle()) {
				return false;
			}
			int uses = this.actionUses.exists(name) ? global::haxe.lang.Runtime.toInt(this.actionUses.@get(name)) : 0;
			int cost = def.cost + def.costInc * uses;
			if (cost > this.energy) {
				return false;
			}
			int px = (int) (x * 8);
			int py = (int) (y * 8);
			bool done;
			switch (name) {
				case "deploy":
					done = this.deploySquad(arg, x, y, px, py);
					break;
				case "retreat":
					done = this.doRetreat();
					break;
				case "flare":
					done = this.doFlare(arg, px, py);
					break;
				case "paratroops":
					done = this.doParatroops(name, def, px, py);
					break;
				default:
					done = false;
					break;
			}
			if (!done) {
				return false;
			}
			this.energy -= cost;
			this.actionUses.@set(name, uses + 1);
			if (this.eventHandler != null) {
				this.eventHandler.DoAction(name, new Vec2f(x, y), arg, this.time);
			}
			return true;
		}

		private bool deploySquad(int extId, double x, double y, int px, int py) {
			if (this.mapDef != null && this.mapDef.deploy != null && this.mapDef.deploy.Length > 0) {
				bool inZone = false;
				foreach (ContourDef zone in this.mapDef.deploy) {
					inZone = inZone || zone.contains(x, y);
				}
				if (!inZone) {
					return false;
				}
			}
			for (int i = 0; i < this.squads.length; i++) {
				Squad squad = (Squad) this.squads.__get(i);
				if (squad.extId == extId && extId >= 0) {
					return squad.deploy(px, py);
				}
			}
			return false;
		}

		/// <summary>
		/// Every attacker leaves, no more come, and the battle is lost.
		/// </summary>
		private bool doRetreat() {
			this.retreat = true;
			for (int i = 0; i < this.squads.length; i++) {
				Squad squad = (Squad) this.squads.__get(i);
				if (squad.deployTimer != -1) {
					this.removeTimeout(squad.deployTimer);
					squad.deployTimer = -1;
				}
			}
			for (int i = this.attackersCount - 1; i >= 0; i--) {
				this.attackers[i].retreat();
			}
			this.endBattle(false, State.END_DELAY);
			return true;
		}

		private bool doFlare(int extId, int px, int py) {
			Flare flare = new Flare(px, py);
			for (int i = 0; i < this.squads.length; i++) {
				Squad squad = (Squad) this.squads.__get(i);
				if (extId >= 0 && squad.extId != extId) {
					continue;
				}
				for (int j = 0; j < this.attackersCount; j++) {
					if (this.attackers[j].squadId == squad.id && global::evtedor.battle.entities.Unit.alive(this.attackers[j])) {
						flare.addUnit(this.attackers[j]);
					}
				}
				if (squad.deployed && squad.deployedDone < squad.totalCount) {
					if (squad.flare != null) {
						squad.flare.remRef();
					}
					squad.flare = flare;
					flare.addRef();
				}
			}
			flare.remRef();
			return true;
		}

		/// <summary>
		/// A new squad of the action's unit, as many as the action's count, dropped around the
		/// point, landing its duration after they jump.
		/// </summary>
		private bool doParatroops(string name, ActionDef def, int px, int py) {
			UnitDef unitDef = def.unit == null ? null : (UnitDef) this.defs.units.@get(def.unit);
			AbilStats abil = (AbilStats) this.mods.abils.@get(name);
			if (unitDef == null || abil == null || abil.count <= 0) {
				return false;
			}
			SquadState state = new SquadState();
			state.id = -1;
			state.def = def.unit;
			state.level = abil.level;
			state.count = abil.count;
			Squad squad = new Squad(this.squads.length, state);
			this.squads.push(squad);
			squad.drop(px, py, def.spread, def.period, abil.duration, def.delay);
			return true;
		}

		/// <summary>
		/// The tutorial holds the battle's clock with true and lets it run again with false.
		/// </summary>
		public virtual void StopInitialTimer(bool stop) {
			this.timerStopped = stop;
		}

		public virtual int getEnergy() {
			return this.energy / 100;
		}

		#endregion

		#region End

		public virtual bool atEndBattle() {
			return this.endTimeout != -1 || this.result != null;
		}

		/// <summary>
		/// Won when the HQ falls (with no HQ, the last building); lost when the time runs out, or
		/// when the attacker has nothing left on the field and nothing more to bring.
		/// </summary>
		private void checkEnd() {
			if (this.atEndBattle()) {
				return;
			}
			bool buildingsLeft = false;
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				buildingsLeft = buildingsLeft || global::evtedor.battle.entities.Unit.alive(obj);
			}
			if (this.hq != null ? this.hq.health <= 0 : !buildingsLeft) {
				this.winBattle();
				return;
			}
			if (this.timerTime >= State.DURATION) {
				this.endBattle(false, 0);
				return;
			}
			for (int i = 0; i < this.attackersCount; i++) {
				if (this.attackers[i].health > 0) {
					return;
				}
			}
			for (int i = 0; i < this.squads.length; i++) {
				Squad squad = (Squad) this.squads.__get(i);
				if (squad.totalCount > 0 && (!squad.deployed || squad.deployedCount < squad.totalCount)) {
					return;
				}
			}
			this.endBattle(false, State.END_DELAY);
		}

		/// <summary>
		/// The defender's remaining buildings fall one every 100 ms, the nearest to the HQ first,
		/// and the battle ends won.
		/// </summary>
		public virtual void winBattle() {
			int damageDealt = this.damageDealt();
			global::haxe.root.Array buildings = new global::haxe.root.Array();
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				if (obj != this.hq && global::evtedor.battle.entities.Unit.alive(obj)) {
					buildings.push(obj);
				}
			}
			if (buildings.length > 0) {
				if (this.hq != null) {
					buildings.sort(new State_winBattle_584__Fun(this));
				}
				int[] destroyAt = new int[] { this.time + 100 };
				global::haxe.lang.Function[] destroyNext = new global::haxe.lang.Function[1];
				destroyNext[0] = new State_winBattle_588__Fun(destroyNext, destroyAt, buildings, this);
				this.addTimeout(destroyAt[0], destroyNext[0]);
			}
			this.endTimeout = this.addTimeout(this.time + (buildings.length + 1) * 100 + State.END_DELAY, new State_endBattle_623__Fun(true, damageDealt, this));
		}

		public virtual void endBattle(bool victory, int delay) {
			if (this.atEndBattle()) {
				return;
			}
			this.endTimeout = this.addTimeout(this.time + delay, new State_endBattle_623__Fun(victory, this.damageDealt(), this));
		}

		/// <summary>
		/// The buildings' lost health, in hundredths of a percent of their full health.
		/// </summary>
		public virtual int damageDealt() {
			long full = 0;
			long lost = 0;
			foreach (global::evtedor.battle.entities.MapObject obj in this.objects) {
				global::evtedor.battle.entities.Building building = obj as global::evtedor.battle.entities.Building;
				if (building != null) {
					full += building.stats.health;
					lost += building.stats.health - building.health;
				}
			}
			return full > 0 ? (int) (lost * 10000 / full) : 0;
		}

		/// <summary>
		/// Ends the battle now: the pending end runs at once, or the battle ends as it stands.
		/// </summary>
		public virtual void done() {
			if (this.result != null) {
				return;
			}
			if (this.endTimeout != -1) {
				for (int i = 0; i < this.timeoutCount; i++) {
					if (this.timeout[i].id == this.endTimeout) {
						TimeoutEvent end = this.timeout[i];
						this.removeTimeoutAt(i);
						end.fn.__hx_invoke0_o();
						return;
					}
				}
			}
			new State_endBattle_623__Fun(this.hq != null && this.hq.health <= 0, this.damageDealt(), this).__hx_invoke0_o();
		}

		public virtual ProcessResult getResult() {
			if (this.result == null) {
				this.done();
			}
			return this.result;
		}

		#endregion
	}
}
