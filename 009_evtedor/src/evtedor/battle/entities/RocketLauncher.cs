/*
 * Rocket impact splash against attackers, built like the mortar shell. The outer closure turns the
 * launcher definition's damageRange into a squared radius. It queries attackersBVH at the captured
 * hit position. The inner closure takes flat damage off every living attacker within that radius
 * and notifies the event handler when one is set. The range comes from the launcher's current _def
 * at the moment the outer closure runs. The damage and hit coordinates are fixed when the closure
 * is constructed.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class RocketLauncher_launchRocket_23__Fun : global::haxe.lang.Function {
		
		public RocketLauncher_launchRocket_23__Fun(int hitPos_y, int hitPos_x, int damageRangeSq, int damage) : base(1, 1) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
		/// <summary>
		/// Each call resolves one attacker index and always returns damageRangeSq, whether the unit
		/// is dead, missed or hit.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int attacker = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.attackers[attacker];
			if (unit.health <= 0) {
				return ((double) (this.damageRangeSq) );
			}
			
			int x = this.hitPos_x - unit.posX;
			int f = x * x;
			
			int x1 = this.hitPos_y - unit.posY;
			int f1 = x1 * x1;
			
			int distSq = f + f1;
			// Squared distances are compared, so no square root is needed. For example, a 2 by 2
			// offset gives 8, which is inside a damageRange of 3 (squared 9).
			if (distSq <= this.damageRangeSq) {
				unit.changeHealth(-this.damage);
				if (global::evtedor.battle.State.instance.eventHandler != null) {
					global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
					int __temp_funcInst_id120 = unit.id;
					eventHandler.UnitHit(__temp_funcInst_id120, ( ( (double) (unit.health) ) / ( (double) (unit.stats.health) ) ));
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
	}
	
	
	public class RocketLauncher_launchRocket_21__Fun : global::haxe.lang.Function {
		
		public RocketLauncher_launchRocket_21__Fun(int hitPos_y, int hitPos_x, int damage, global::evtedor.battle.entities.RocketLauncher _g) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._g = _g;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public global::evtedor.battle.entities.RocketLauncher _g;
		
		public override object __hx_invoke0_o() {
			int defRangeSq = 0;
			int x = ((MapObjectDef) (((object) (this._g._def) )) ).damageRange;
			defRangeSq = x * x;
			int damageRangeSq = defRangeSq;
			// The squared radius used to select candidates is the same one each candidate is
			// tested against.
			global::evtedor.battle.State.instance.attackersBVH.query(this.hitPos_x, this.hitPos_y, damageRangeSq, new global::evtedor.battle.entities.RocketLauncher_launchRocket_23__Fun(global::haxe.lang.Runtime.toInt(this.hitPos_y), global::haxe.lang.Runtime.toInt(this.hitPos_x), global::haxe.lang.Runtime.toInt(damageRangeSq), global::haxe.lang.Runtime.toInt(this.damage)));
			return default(object);
		}
		
	}
	
	
}
