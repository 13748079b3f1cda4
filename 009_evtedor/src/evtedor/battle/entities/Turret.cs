/*
 * Turret targeting and hit callbacks over attackers. One search keeps the single nearest valid
 * attacker. Another keeps a sorted list of the four nearest. Both skip dead units and units with
 * smokeCount above zero, and both ignore anything closer than minRangeSq. They share their running
 * results with the caller through arrays that both sides hold, and each returns the current bound
 * after every candidate. A separate closure applies stored damage to one target unit and reports
 * the hit.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class Turret_closestTarget_65__Fun : global::haxe.lang.Function {
		
		public Turret_closestTarget_65__Fun(int minRangeSq, int[] closestRangeSq, global::evtedor.battle.entities.Unit[] closestObj, global::evtedor.battle.entities.Turret _g) : base(1, 1) {
			this.minRangeSq = minRangeSq;
			this.closestRangeSq = closestRangeSq;
			this.closestObj = closestObj;
			this._g = _g;
		}
		
		public int minRangeSq;
		
		public int[] closestRangeSq;
		
		public global::evtedor.battle.entities.Unit[] closestObj;
		
		public global::evtedor.battle.entities.Turret _g;
		
		/// <summary>
		/// closestRangeSq[0] starts as the caller's bound and shrinks as nearer units are found.
		/// Its value is returned after every candidate.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int attacker = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.attackers[attacker];
			if (unit.health <= 0 || unit.smokeCount > 0) {
				return ((double) (this.closestRangeSq[0]) );
			}
			
			int x = this._g.posX - unit.posX;
			int f = x * x;
			
			int x1 = this._g.posY - unit.posY;
			int f1 = x1 * x1;
			
			int distSq = f + f1;
			// The accepted band is minRangeSq through the current best, both inclusive. Because of
			// <=, a later unit at the same distance replaces an earlier one.
			if (distSq <= this.closestRangeSq[0] && distSq >= this.minRangeSq) {
				this.closestRangeSq[0] = distSq;
				this.closestObj[0] = unit;
			}
			
			return ((double) (this.closestRangeSq[0]) );
		}
		
	}
	
	
	public class Turret_thresholdTarget_91__Fun : global::haxe.lang.Function {
		
		public Turret_thresholdTarget_91__Fun(int[] worstClosestRangeSq, int minRangeSq, int[] found, int[] closestRangeSq, global::evtedor.battle.entities.Unit[] closest, global::evtedor.battle.entities.Turret _g) : base(1, 1) {
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.minRangeSq = minRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		public int[] worstClosestRangeSq;
		
		public int minRangeSq;
		
		public int[] found;
		
		public int[] closestRangeSq;
		
		public global::evtedor.battle.entities.Unit[] closest;
		
		public global::evtedor.battle.entities.Turret _g;
		
		/// <summary>
		/// The caller's arrays hold a list sorted by ascending squared distance in slots 0 to 3,
		/// with the matching units in closest. found[0] counts accepted candidates, including ones
		/// later pushed out of the list.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int attacker = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.attackers[attacker];
			if (unit == null || unit.health <= 0 || unit.smokeCount > 0) {
				return ((double) (this.worstClosestRangeSq[0]) );
			}
			
			int x = this._g.posX - unit.posX;
			int f = x * x;
			
			int x1 = this._g.posY - unit.posY;
			int f1 = x1 * x1;
			
			int distSq = f + f1;
			int i = 3;
			// A candidate exactly equal to the current worst is still accepted. It is rejected
			// only when strictly beyond it or inside the minimum range.
			if (distSq > this.worstClosestRangeSq[0] || distSq < this.minRangeSq) {
				return ((double) (this.worstClosestRangeSq[0]) );
			}
			
			this.found[0]++;
			// This is an insertion sort from the back. With the list [10, 20, 30, 40] and distSq
			// 25, slot 2 shifts to slot 3, giving [10, 20, 30, 30]. The loop stops at 20, and slot
			// 2 becomes 25, giving [10, 20, 25, 30]. The old 40 is dropped.
			while(i != 0 && distSq < this.closestRangeSq[i - 1]){
				this.closestRangeSq[i] = this.closestRangeSq[i - 1];
				this.closest[i] = this.closest[i - 1];
				i--;
			}
			
			this.closestRangeSq[i] = distSq;
			this.closest[i] = unit;
			// The fourth slot becomes the new cutoff, so after the example above,
			// worstClosestRangeSq[0] is 30.
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			return ((double) (this.worstClosestRangeSq[0]) );
		}
		
	}
	
	
	public class Turret_makeShot_197__Fun : global::haxe.lang.Function {
		
		public Turret_makeShot_197__Fun(global::evtedor.battle.entities.Unit target, int damage) : base(0, 0) {
			this.target = target;
			this.damage = damage;
		}
		
		public global::evtedor.battle.entities.Unit target;
		
		public int damage;
		
		/// <summary>
		/// Damage goes to the captured target with no health check here, and UnitHit reports the
		/// resulting fraction.
		/// </summary>
		public override object __hx_invoke0_o() {
			this.target.changeHealth(-this.damage);
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
				int __temp_funcInst_id251 = this.target.id;
				eventHandler.UnitHit(__temp_funcInst_id251, ( ( (double) (this.target.health) ) / ( (double) (this.target.stats.health) ) ));
			}
			
			return default(object);
		}
		
	}
	
	
}
