/*
 * Mine behaviour, written as callbacks over attackers near a mine. The update callback looks for
 * any living attacker within the trigger radius and returns -1 when it finds one. The trigger
 * action squares the mine definition's damageRange and queries attackersBVH around the mine. Its
 * per-attacker callback damages each living attacker inside that radius, reduced by the attacker's
 * mine armour. After the query, the action reports the mine as destroyed if an event handler is
 * set. Mine positions come from the captured Mine, and unit data comes from
 * State.instance.attackers.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class Mine_update_24__Fun : global::haxe.lang.Function {
		
		public Mine_update_24__Fun(int triggerRangeSq, global::evtedor.battle.entities.Mine _g) : base(1, 1) {
			this.triggerRangeSq = triggerRangeSq;
			this._g = _g;
		}
		
		public int triggerRangeSq;
		
		public global::evtedor.battle.entities.Mine _g;
		
		/// <summary>
		/// The argument is an index into State.instance.attackers, whether it arrives as a double
		/// or boxed. Dead attackers (health &lt;= 0) are passed over with the radius unchanged.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit1 = global::evtedor.battle.State.instance.attackers[unit];
			if (unit1.health <= 0) {
				return ((double) (this.triggerRangeSq) );
			}
			
			int x = this._g.posX - unit1.posX;
			int f = x * x;
			
			int x1 = this._g.posY - unit1.posY;
			int f1 = x1 * x1;
			
			int dist = f + f1;
			// This test is inclusive, so a unit exactly on the edge counts: dx 3, dy 4 gives 25,
			// which fires when triggerRangeSq is 25. -1 is the only return value that differs from
			// triggerRangeSq.
			if (dist <= this.triggerRangeSq) {
				return -1;
			}
			
			return ((double) (this.triggerRangeSq) );
		}
		
	}
	
	
	public class Mine_trigger_48__Fun : global::haxe.lang.Function {
		
		public Mine_trigger_48__Fun(int explodeRangeSq, global::evtedor.battle.entities.Mine _g) : base(1, 1) {
			this.explodeRangeSq = explodeRangeSq;
			this._g = _g;
		}
		
		public int explodeRangeSq;
		
		public global::evtedor.battle.entities.Mine _g;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int unit = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit1 = global::evtedor.battle.State.instance.attackers[unit];
			if (unit1.health <= 0) {
				return ((double) (this.explodeRangeSq) );
			}
			
			int x = this._g.posX - unit1.posX;
			int f = x * x;
			
			int x1 = this._g.posY - unit1.posY;
			int f1 = x1 * x1;
			
			int dist = f + f1;
			// This test is strict, unlike the update check: a unit whose squared distance equals
			// explodeRangeSq takes no damage.
			if (dist < this.explodeRangeSq) {
				// Damage is scaled by the unit's mineArmour percentage in integer arithmetic. With
				// damage 50 and mineArmour 30, 50 * 70 / 100 = 35 is subtracted; with damage 45,
				// the result 13.5 truncates to 13.
				unit1.changeHealth(-(this._g.stats.damage * (100 - unit1.stats.mineArmour) / 100));
				if (global::evtedor.battle.State.instance.eventHandler != null) {
					global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
					int __temp_funcInst_id111 = unit1.id;
					// The value reported is remaining health over the stat maximum, for example 35
					// of 100 gives 0.35.
					eventHandler.UnitHit(__temp_funcInst_id111, ( ( (double) (unit1.health) ) / ( (double) (unit1.stats.health) ) ));
				}
				
			}
			
			return ((double) (this.explodeRangeSq) );
		}
		
	}
	
	
	public class Mine_trigger_46__Fun : global::haxe.lang.Function {
		
		public Mine_trigger_46__Fun(global::evtedor.battle.entities.Mine _g) : base(0, 0) {
			this._g = _g;
		}
		
		public global::evtedor.battle.entities.Mine _g;
		
		public override object __hx_invoke0_o() {
			int defRangeSq = 0;
			int x = ((MapObjectDef) (((object) (this._g._def) )) ).damageRange;
			defRangeSq = x * x;
			int explodeRangeSq = defRangeSq;
			// All unit damage is applied before ObjectDestroy is sent, so the handler receives the
			// UnitHit calls first.
			global::evtedor.battle.State.instance.attackersBVH.query(this._g.posX, this._g.posY, explodeRangeSq, new global::evtedor.battle.entities.Mine_trigger_48__Fun(global::haxe.lang.Runtime.toInt(explodeRangeSq), this._g));
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
				int __temp_funcInst_id112 = this._g.id;
				eventHandler.ObjectDestroy(__temp_funcInst_id112);
			}
			
			return default(object);
		}
		
	}
	
}
