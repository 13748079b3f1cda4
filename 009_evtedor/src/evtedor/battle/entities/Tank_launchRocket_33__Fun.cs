/*
 * Splash damage from a tank rocket, aimed at defenders rather than attackers: the argument indexes
 * State.instance.defenders. Each living defender whose squared distance to the hit position is at
 * most damageRangeSq loses the flat damage. The event handler, if set, then gets a UnitHit with
 * the new health fraction. Dead defenders are skipped, and every path returns the unchanged
 * squared radius.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class Tank_launchRocket_33__Fun : global::haxe.lang.Function {
		
		public Tank_launchRocket_33__Fun(int hitPos_y, int hitPos_x, int damageRangeSq, int damage) : base(1, 1) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int defender = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.defenders[defender];
			if (unit.health > 0) {
				int x = unit.posX - this.hitPos_x;
				int f = x * x;
				
				int x1 = unit.posY - this.hitPos_y;
				int f1 = x1 * x1;
				
				int distSq = f + f1;
				// This is inclusive: a defender at offset (0, 5) is hit when damageRangeSq is 25.
				if (distSq <= this.damageRangeSq) {
					unit.changeHealth(-this.damage);
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
						int __temp_funcInst_id122 = unit.id;
						eventHandler.UnitHit(__temp_funcInst_id122, ( ( (double) (unit.health) ) / ( (double) (unit.stats.health) ) ));
					}
					
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
	}
	
	
}
