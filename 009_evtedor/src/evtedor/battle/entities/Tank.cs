/*
 * Resolves a tank rocket's splash. Tank_launchRocket_19__Fun reads damageRangeSq from the tank's
 * definition and runs two spatial queries around the hit point, one over buildings and one over
 * defenders. Its callbacks damage every living target passed to them that lies within range.
 * Unlike the machine-gun searches, they never return -1; they always return the unchanged range.
 */
namespace evtedor.battle.entities
{
	public class Tank_launchRocket_21__Fun : global::haxe.lang.Function
	{
		public Tank_launchRocket_21__Fun(int hitPos_y, int hitPos_x, int damageRangeSq, int damage, global::evtedor.battle.entities.Tank _g) : base(1, 1)
		{
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._g = _g;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			int other = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Building entity = ((object) (global::evtedor.battle.State.instance.objects[other]) ) as global::evtedor.battle.entities.Building;
			// Non-buildings, empty slots and destroyed buildings are ignored.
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
			// Uses the same point-to-box squared distance as the machine gunner's building test. A
			// hit inside the building's extent gives 0, so that building is always damaged.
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
				// Buildings receive the tank's energyGain stat along with the damage; defenders
				// below do not.
				entity.changeHealth(-( this.damage ), this._g.stats.energyGain);
			}
			
			return this.damageRangeSq;
		}
		
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
		public global::evtedor.battle.entities.Tank _g;
		
	}
	
	
	public class Tank_launchRocket_30__Fun : global::haxe.lang.Function
	{
		public Tank_launchRocket_30__Fun(int hitPos_y, int hitPos_x, int damageRangeSq, int damage) : base(1, 1)
		{
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			int index = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit entity = global::evtedor.battle.State.instance.defenders[index];
			// Defenders are read without a null check. Dead ones are skipped, and the range is
			// returned either way.
			if (( entity.health > 0 ))
			{
				int x = 0;
				// Center-to-center squared distance, so a defender at offset (6,8) is hit when
				// damageRangeSq is at least 100.
				int dx = ( entity.posX - this.hitPos_x );
				x = ( dx * dx );
				int y = 0;
				int dy = ( entity.posY - this.hitPos_y );
				y = ( dy * dy );
				int rSq = ( x + y );
				if (( rSq <= this.damageRangeSq ))
				{
					entity.changeHealth(-( this.damage ));
				}
				
			}
			
			return this.damageRangeSq;
		}
		
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damageRangeSq;
		
		public int damage;
		
	}
	
	
	public class Tank_launchRocket_19__Fun : global::haxe.lang.Function
	{
		public Tank_launchRocket_19__Fun(int hitPos_y, int hitPos_x, int damage, global::evtedor.battle.entities.Tank _g) : base(0, 0)
		{
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			// Both queries use the same splash radius from the tank's own UnitDef.
			int damageRangeSq = ((global::evtedor.battle.UnitDef) (this._g._def) ).damageRangeSq;
			// Buildings are processed before defenders, each by its own callback holding the same
			// damage and range.
			global::evtedor.battle.State.instance.objBVH.query(this.hitPos_x, this.hitPos_y, damageRangeSq, new global::evtedor.battle.entities.Tank_launchRocket_21__Fun(this.hitPos_y, this.hitPos_x, damageRangeSq, this.damage, this._g));
			global::evtedor.battle.State.instance.defendersBVH.query(this.hitPos_x, this.hitPos_y, damageRangeSq, new global::evtedor.battle.entities.Tank_launchRocket_30__Fun(this.hitPos_y, this.hitPos_x, damageRangeSq, this.damage));
			return null;
		}
		
		
		public int hitPos_y;
		
		public int hitPos_x;
		
		public int damage;
		
		public global::evtedor.battle.entities.Tank _g;
		
	}
	
	
}
