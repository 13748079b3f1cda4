/*
 * Machine gunners fire at a random point near the target when the target is a building or the
 * gunner is a defender; any other target gets the plain unit shot. The spray looks up what the
 * point hits at firing time, tells the event handler, and schedules the damage for when the shot
 * lands.
 */
namespace evtedor.battle.entities {
	/// <summary>
	/// Sprays its target's point, spread map units either way; a shot hits a building whose
	/// footprint lies within damageRange of the point (a defending gunner: an attacker within
	/// damageRangeUnit), or misses.
	/// </summary>
	public class MachineGunner : Unit {
		public MachineGunner(global::evtedor.battle.UnitDef def, int level, int x, int y, int squadId, int id, global::evtedor.battle.UnitLevelDef levelDef) : base(def, level, x, y, squadId, id, levelDef) {
		}

		public override void fire(Entity target) {
			if (target is Building || this.defender) {
				this.makeSpray(target);
			} else {
				this.makeShotAtUnit((Unit) target);
			}
		}

		public virtual void makeSpray(Entity target) {
			global::evtedor.battle.State state = global::evtedor.battle.State.instance;
			int spread = this.def.spread;
			// Each axis is moved by random(2*spread+1) - spread, so spread 4 gives random(9) minus
			// 4.
			int hitX = target.posX + state.random(2 * spread + 1) - spread;
			int hitY = target.posY + state.random(2 * spread + 1) - spread;
			// These one-slot arrays let the query callbacks record a hit that the delayed timeout
			// later reads.
			Unit[] unitHit = new Unit[1];
			Building[] objHit = new Building[1];
			if (this.defender) {
				int unitDamageRangeSq = this.def.damageRangeUnit * this.def.damageRangeUnit;
				state.attackersBVH.query(hitX, hitY, unitDamageRangeSq, new MachineGunner_makeShot_20__Fun(unitHit, unitDamageRangeSq, hitY, hitX));
			} else {
				int damageRangeSq = this.def.damageRangeSq;
				state.objBVH.query(hitX, hitY, damageRangeSq, new MachineGunner_makeShot_35__Fun(objHit, hitY, hitX, damageRangeSq));
			}
			// The delay is the unit's shotDelay plus the flight time to the sprayed point.
			int delay = this.hitDelay(hitX, hitY);
			if (state.eventHandler != null) {
				state.eventHandler.UnitShotAt(this.id, new global::evtedor.battle.Vec2f(hitX / 8.0, hitY / 8.0), delay);
			}
			state.addTimeout(state.time + delay, new MachineGunner_makeShot_61__Fun(unitHit, objHit, hitY, hitX, this.stats.damage, this));
		}
	}
}
