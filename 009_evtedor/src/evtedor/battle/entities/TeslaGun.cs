/*
 * Tesla shot with a delayed release. The outer closure gathers every living attacker strictly
 * inside the squared damage radius around the hit position into a new array. It shocks and damages
 * each gathered unit and reports the hits. It then schedules a TimeoutEvent on State.instance for
 * time plus stats.duration. That event holds a closure over the same array, which later calls
 * shock(false) on the units still alive. Nothing is scheduled when no unit is in range.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class TeslaGun_makeShot_21__Fun : global::haxe.lang.Function {
		
		public TeslaGun_makeShot_21__Fun(global::haxe.root.Array units, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			this.units = units;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}
		
		public global::haxe.root.Array units;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		/// <summary>
		/// This callback only collects units. Damage is applied later by the caller, over the whole
		/// list.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int attacker = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.attackers[attacker];
			if (unit.health > 0) {
				int x = unit.posX - this.hitPos_x;
				int f = x * x;
				
				int x1 = unit.posY - this.hitPos_y;
				int f1 = x1 * x1;
				
				int distSq = f + f1;
				// This test is strict: a unit exactly at the radius, say dx 3, dy 0 with
				// damageRangeSq 9, is left out.
				if (distSq < this.damageRangeSq) {
					this.units.push(unit);
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
	}
	
	
	public class TeslaGun_makeShot_37__Fun : global::haxe.lang.Function {
		
		public TeslaGun_makeShot_37__Fun(global::haxe.root.Array units) : base(0, 0) {
			this.units = units;
		}
		
		public global::haxe.root.Array units;
		
		/// <summary>
		/// The callback runs through the array captured when the shot was made. Units that died in
		/// the meantime (health &lt;= 0) are not passed to shock.
		/// </summary>
		public override object __hx_invoke0_o() {
			int _g = 0; global::haxe.root.Array _g1 = this.units;
			while (_g < _g1.length) {
				global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (_g1.__get(_g)) );
				++_g;
				if (unit.health > 0) {
					unit.shock(false);
				}
				
			}
			
			return default(object);
		}
		
	}
	
	
	public class TeslaGun_makeShot_18__Fun : global::haxe.lang.Function {
		
		public TeslaGun_makeShot_18__Fun(int hitPos_y, int hitPos_x, global::evtedor.battle.entities.TeslaGun _g) : base(0, 0) {
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this._g = _g;
		}
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public global::evtedor.battle.entities.TeslaGun _g;
		
		public override object __hx_invoke0_o() {
			int defRangeSq = 0;
			int x = ((MapObjectDef) (((object) (this._g._def) )) ).damageRange;
			defRangeSq = x * x;
			int damageRangeSq = defRangeSq;
			// A new array is made for each shot, so every scheduled timeout keeps its own list of
			// units.
			global::haxe.root.Array units = new global::haxe.root.Array<object>(new object[]{});
			// The squared radius is passed both as the query range and to the collector for its
			// own distance test.
			global::evtedor.battle.State.instance.attackersBVH.query(this.hitPos_x, this.hitPos_y, damageRangeSq, new global::evtedor.battle.entities.TeslaGun_makeShot_21__Fun(units, global::haxe.lang.Runtime.toInt(this.hitPos_y), global::haxe.lang.Runtime.toInt(this.hitPos_x), global::haxe.lang.Runtime.toInt(damageRangeSq)));
			if (units.length > 0) {
				int _g = 0;
				while (_g < units.length) {
					global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (units.__get(_g)) );
					++_g;
					// shock(null) is called before the damage, and at the timeout the same unit
					// later gets shock(false).
					unit.shock(null);
					unit.changeHealth(-this._g.stats.damage);
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
						int __temp_funcInst_id123 = unit.id;
						eventHandler.UnitHit(__temp_funcInst_id123, ( ( (double) (unit.health) ) / ( (double) (unit.stats.health) ) ));
					}
					
				}
				
				global::evtedor.battle.State _g1 = global::evtedor.battle.State.instance;
				// The id is taken from nextTimeoutId and incremented regardless of which slot the
				// event lands in.
				int timeoutId = _g1.nextTimeoutId++;
				// When the timeout array is full, it is replaced by the result of
				// doubleVector_evtedor_battle_TimeoutEvent before the new event is written at
				// index timeoutCount.
				if (_g1.timeoutCount >= _g1.timeout.Length) {
					_g1.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(_g1.timeout);
				}
				
				int _this = _g1.timeoutCount++;
				int pos = _this;
				
				// The event fires at the current battle time plus the gun's duration stat, for
				// example time 1000 with duration 300 gives 1300.
				global::evtedor.battle.TimeoutEvent value = new global::evtedor.battle.TimeoutEvent(global::evtedor.battle.State.instance.time + this._g.stats.duration, new global::evtedor.battle.entities.TeslaGun_makeShot_37__Fun(units), timeoutId);
				_g1.timeout[pos] = value;
			}
			
			return default(object);
		}
		
	}
	
	
}
