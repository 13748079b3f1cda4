/*
 * These function objects resolve one machine-gun shot at hitPos. The first finds a living attacker
 * within unitDamageRangeSq of the point, and the second finds a living building whose extent box
 * lies within damageRangeSq. Each stores its match in a one-element array. The third applies
 * damage to the stored unit, or else to the stored building, or else reports a miss, so the
 * searches must fill the arrays before it runs.
 */
namespace evtedor.battle.entities
{
	public class MachineGunner_makeShot_20__Fun : global::haxe.lang.Function
	{
		public MachineGunner_makeShot_20__Fun(global::evtedor.battle.entities.Unit[] unitHit, int unitDamageRangeSq, int hitPos_y, int hitPos_x) : base(1, 1)
		{
			this.unitHit = unitHit;
			this.unitDamageRangeSq = unitDamageRangeSq;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// On a match, the search returns -1 in place of the range.
			int index = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit entity = global::evtedor.battle.State.instance.attackers[index];
			// The attacker is read without a null check, so the index must name a filled slot.
			if (( entity.health <= 0 ))
			{
				return this.unitDamageRangeSq;
			}
			
			int x = 0;
			int dx = ( this.hitPos_x - entity.posX );
			x = ( dx * dx );
			int y = 0;
			int dy = ( this.hitPos_y - entity.posY );
			y = ( dy * dy );
			int rSq = ( x + y );
			// Both sides are squared, so no square root is needed: dx 3 and dy 4 give 25, which is
			// a hit when unitDamageRangeSq is at least 25.
			if (( rSq <= this.unitDamageRangeSq ))
			{
				this.unitHit[0] = entity;
				return -1;
			}
			
			return this.unitDamageRangeSq;
		}
		
		
		public global::evtedor.battle.entities.Unit[] unitHit;
		
		public int unitDamageRangeSq;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
	}
	
	
	public class MachineGunner_makeShot_35__Fun : global::haxe.lang.Function
	{
		public MachineGunner_makeShot_35__Fun(global::evtedor.battle.entities.Building[] objHit, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1)
		{
			this.objHit = objHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			int index = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Building entity = ((object) (global::evtedor.battle.State.instance.objects[index]) ) as global::evtedor.battle.entities.Building;
			if (( ( entity == null ) || ( entity.health <= 0 ) ))
			{
				return this.damageRangeSq;
			}
			
			int x = 0;
			int px = this.hitPos_x;
			int py = this.hitPos_y;
			int minx = entity.extMinX;
			int miny = entity.extMinY;
			int maxx = entity.extMaxX;
			int maxy = entity.extMaxY;
			int dSq = 0;
			// This computes the squared distance from the point to the building's box. An axis
			// adds nothing when the point is inside the extent, and otherwise adds the squared gap
			// to the nearer edge. Point (25,5) against a box spanning 10..20 on both axes gives
			// 25+25=50, and any point inside gives 0.
			if (( px < minx ))
			{
				int dx = ( minx - px );
				dSq = ( dSq + ( dx * dx ) );
			}
			else if (( px > maxx ))
			{
				int dx = ( px - maxx );
				dSq = ( dSq + ( dx * dx ) );
			}
			
			if (( py < miny ))
			{
				int dy = ( miny - py );
				dSq = ( dSq + ( dy * dy ) );
			}
			else if (( py > maxy ))
			{
				int dy = ( py - maxy );
				dSq = ( dSq + ( dy * dy ) );
			}
			
			x = dSq;
			int rSq = x;
			if (( rSq <= this.damageRangeSq ))
			{
				this.objHit[0] = entity;
				return -1;
			}
			
			return this.damageRangeSq;
		}
		
		
		public global::evtedor.battle.entities.Building[] objHit;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
	}
	
	
	public class MachineGunner_makeShot_61__Fun : global::haxe.lang.Function
	{
		public MachineGunner_makeShot_61__Fun(global::evtedor.battle.entities.Unit[] unitHit, global::evtedor.battle.entities.Building[] objHit, int hitPos_y, int hitPos_x, int damage, global::evtedor.battle.entities.MachineGunner _g) : base(0, 0)
		{
			this.unitHit = unitHit;
			this.objHit = objHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			// A unit hit takes precedence over a building hit. A miss is reported only when
			// neither was found, and only if an event handler is set.
			if (( this.unitHit[0] != null ))
			{
				this.unitHit[0].changeHealth(-( this.damage ));
			}
			else if (( this.objHit[0] != null ))
			{
				// Building damage also passes the gunner's energyGain stat.
				this.objHit[0].changeHealth(-( this.damage ), this._g.stats.energyGain);
			}
			else if (( global::evtedor.battle.State.instance.eventHandler != null ))
			{
				// The position is divided by 8.0 into a Vec2f, so a hit at (100,40) is reported as
				// (12.5,5).
				global::evtedor.battle.State.instance.eventHandler.UnitMiss(this._g.id, new Vec2f(this.hitPos_x / 8.0, this.hitPos_y / 8.0));
			}
			
			return null;
		}
		
		
		public global::evtedor.battle.entities.Unit[] unitHit;
		
		public global::evtedor.battle.entities.Building[] objHit;
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public global::evtedor.battle.entities.MachineGunner _g;
		
	}
	
	
}
