/*
 * Unit explosion, pathing and shot callbacks. Explosion callbacks damage living defenders within a
 * strict squared radius of the unit. They also damage living buildings, or set off untriggered
 * mines, whose extended bounding box lies within that radius. Each records the last distance it
 * measured in rangeSq[0], a slot it shares with its creator. The sub-goal callback tests the
 * segment from the unit to its current sub-goal against each object's box. It keeps the earliest
 * hit it finds in closest[0] and closestHit[0]. The shot closures apply captured damage to a
 * building or unit and report it. The defender-target callback keeps the four nearest living
 * attackers by index, using the same insertion scheme as the turret's threshold search.
 */
using global::haxe.root;

namespace evtedor.battle.entities {
	public class Unit_explode_172__Fun : global::haxe.lang.Function {
		
		public Unit_explode_172__Fun(int[] rangeSq, int damageRangeSq, int damage, global::evtedor.battle.entities.Unit _g) : base(1, 1) {
			this.rangeSq = rangeSq;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._g = _g;
		}
		
		public int[] rangeSq;
		
		public int damageRangeSq;
		
		public int damage;
		
		public global::evtedor.battle.entities.Unit _g;
		
		/// <summary>
		/// The argument indexes State.instance.defenders. Dead defenders leave rangeSq[0]
		/// untouched. For living ones it is overwritten, so after a query it holds the distance of
		/// the last living defender visited.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int defender = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.defenders[defender];
			if (unit.health > 0) {
				int x = unit.posX - this._g.posX;
				int f = x * x;
				
				int x1 = unit.posY - this._g.posY;
				int f1 = x1 * x1;
				
				this.rangeSq[0] = f + f1;
				// This is strict, so a defender exactly at the damage radius is not hit.
				if (this.rangeSq[0] < this.damageRangeSq) {
					unit.changeHealth(-this.damage);
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
						int __temp_funcInst_id705 = unit.id;
						eventHandler.UnitHit(__temp_funcInst_id705, ( ( (double) (unit.health) ) / ( (double) (unit.stats.health) ) ));
					}
					
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
	}
	
	
	public class Unit_explode_186__Fun : global::haxe.lang.Function {
		
		public Unit_explode_186__Fun(int[] rangeSq, int queryRangeSq, int damageRangeSq, int damage, global::evtedor.battle.entities.Unit _g) : base(1, 1) {
			this.rangeSq = rangeSq;
			this.queryRangeSq = queryRangeSq;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._g = _g;
		}
		
		public int[] rangeSq;
		
		public int queryRangeSq;
		
		public int damageRangeSq;
		
		public int damage;
		
		public global::evtedor.battle.entities.Unit _g;
		
		/// <summary>
		/// The argument indexes State.instance.objects. A living Building takes damage, and a Mine
		/// not yet triggered is set off. Any other object only returns queryRangeSq, which is kept
		/// separate from the damageRangeSq used for the hit test.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int objIndex = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			{
				global::evtedor.battle.entities.MapObject building = ((global::evtedor.battle.entities.MapObject) (global::evtedor.battle.State.instance.objects[objIndex]) );
				global::evtedor.battle.entities.Building building1 = ( ( building is global::evtedor.battle.entities.Building ) ? ((global::evtedor.battle.entities.Building) (building) ) : default(global::evtedor.battle.entities.Building) );
				if (building1 != null && building1.health > 0) {
					global::evtedor.battle.entities.MapObject this1 = ((global::evtedor.battle.entities.MapObject) (building1) );
					
					int px = this.@_g.posX;
					int py = this.@_g.posY;
					int x2 = this1.extMinX;
					int x3 = this1.extMinY;
					int x4 = this1.extMaxX;
					int x5 = this1.extMaxY;
					int x6 = 0;
					// This measures the squared distance from the unit to the nearest point of the
					// building's extended box: each axis adds a gap only when the point lies
					// outside that side. For example, point (10, 5) and a box spanning x 0 to 4
					// and y 0 to 8 give 6 squared plus 0, which is 36. A point inside the box
					// gives 0.
					if (px < x2) {
						{
							int x7 = 0;
							int x8 = (x2 - px);
							x7 = x8 * x8;
							x6 = x6 + x7;
						}
						
					}
					else if (px > x4) {
						{
							int x9 = 0;
							int x10 = (px - x4);
							x9 = x10 * x10;
							x6 = x6 + x9;
						}
						
					}
					
					if (py < x3) {
						{
							int x11 = 0;
							int x12 = (x3 - py);
							x11 = x12 * x12;
							x6 = x6 + x11;
						}
						
					}
					else if (py > x5) {
						{
							int x13 = 0;
							int x14 = (py - x5);
							x13 = x14 * x14;
							x6 = x6 + x13;
						}
						
					}
					
					int distSq = x6;
					this.rangeSq[0] = distSq;
					if (this.rangeSq[0] < this.damageRangeSq) {
						// The attacking unit's energyGain stat is passed along with the damage.
						building1.changeHealth(-this.damage, this.@_g.stats.energyGain);
						if (global::evtedor.battle.State.instance.eventHandler != null) {
							global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
							int __temp_funcInst_id708 = building1.id;
							eventHandler.ObjectHit(__temp_funcInst_id708, ( ( (double) (building1.health) ) / ( (double) (building1.stats.health) ) ));
						}
						
					}
					
					return ((double) (this.queryRangeSq) );
				}
				else {
					global::evtedor.battle.entities.MapObject m = ((global::evtedor.battle.entities.MapObject) (global::evtedor.battle.State.instance.objects[objIndex]) );
					global::evtedor.battle.entities.Mine m1 = ( ( m is global::evtedor.battle.entities.Mine ) ? ((global::evtedor.battle.entities.Mine) (m) ) : default(global::evtedor.battle.entities.Mine) );
					// The box distance below matches the one used for buildings, but a mine within
					// range is triggered rather than damaged. Mines already triggered are skipped.
					if (m1 != null && !m1.triggered) {
						global::evtedor.battle.entities.MapObject this2 = ((global::evtedor.battle.entities.MapObject) (m1) );
						
						int px1 = this.@_g.posX;
						int py1 = this.@_g.posY;
						int x15 = this2.extMinX;
						int x16 = this2.extMinY;
						int x17 = this2.extMaxX;
						int x18 = this2.extMaxY;
						int x19 = 0;
						if (px1 < x15) {
							{
								int x20 = 0;
								int x21 = (x15 - px1);
								x20 = x21 * x21;
								x19 = x19 + x20;
							}
							
						}
						else if (px1 > x17) {
							{
								int x22 = 0;
								int x23 = (px1 - x17);
								x22 = x23 * x23;
								x19 = x19 + x22;
							}
							
						}
						
						if (py1 < x16) {
							{
								int x24 = 0;
								int x25 = (x16 - py1);
								x24 = x25 * x25;
								x19 = x19 + x24;
							}
							
						}
						else if (py1 > x18) {
							{
								int x26 = 0;
								int x27 = (py1 - x18);
								x26 = x27 * x27;
								x19 = x19 + x26;
							}
							
						}
						
						int distSq1 = x19;
						this.rangeSq[0] = distSq1;
						if (this.rangeSq[0] < this.damageRangeSq) {
							m1.trigger();
						}
						
						return ((double) (this.queryRangeSq) );
					}
					else {
						return ((double) (this.queryRangeSq) );
					}
					
				}
				
			}
			
		}
		
	}
	
	
	public class Unit_explode_206__Fun : global::haxe.lang.Function {
		
		public Unit_explode_206__Fun(int[] rangeSq, int damageRangeSq, int damage, global::evtedor.battle.entities.Unit _g) : base(1, 1) {
			this.rangeSq = rangeSq;
			this.damageRangeSq = damageRangeSq;
			this.damage = damage;
			this._g = _g;
		}
		
		public int[] rangeSq;
		
		public int damageRangeSq;
		
		public int damage;
		
		public global::evtedor.battle.entities.Unit _g;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int defender = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit unit = global::evtedor.battle.State.instance.defenders[defender];
			if (unit.health > 0) {
				int x = unit.posX - this._g.posX;
				int f = x * x;
				
				int x1 = unit.posY - this._g.posY;
				int f1 = x1 * x1;
				
				this.rangeSq[0] = f + f1;
				if (this.rangeSq[0] < this.damageRangeSq) {
					unit.changeHealth(-this.damage);
					if (global::evtedor.battle.State.instance.eventHandler != null) {
						global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
						int __temp_funcInst_id716 = unit.id;
						eventHandler.UnitHit(__temp_funcInst_id716, ( ( (double) (unit.health) ) / ( (double) (unit.stats.health) ) ));
					}
					
				}
				
			}
			
			return ((double) (this.damageRangeSq) );
		}
		
	}
	
	
	public class Unit_updateSubGoal_265__Fun : global::haxe.lang.Function {
		
		public Unit_updateSubGoal_265__Fun(int[] subGoalY, int[] subGoalX, HitResult[] closestHit, global::evtedor.battle.entities.MapObject[] closest, global::evtedor.battle.entities.Unit _g) : base(1, 0) {
			this.subGoalY = subGoalY;
			this.subGoalX = subGoalX;
			this.closestHit = closestHit;
			this.closest = closest;
			this._g = _g;
		}
		
		public int[] subGoalY;
		
		public int[] subGoalX;
		
		public HitResult[] closestHit;
		
		public global::evtedor.battle.entities.MapObject[] closest;
		
		public global::evtedor.battle.entities.Unit _g;
		
		/// <summary>
		/// This always returns false. The result is carried only through the shared closest and
		/// closestHit arrays. closestHit[0] holds the best hit found so far, kept as a fraction
		/// dt/dr of the way from the unit to its sub-goal.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			int index = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.MapObject this1 = global::evtedor.battle.State.instance.objects[index];
			// Objects whose stats give positive health are read as Buildings. Those already
			// destroyed are skipped, so they cannot block the path.
			if (this1.stats.health > 0 && ( this1 as global::evtedor.battle.entities.Building ).health <= 0) {
				return false;
			}
			
			bool hitBB = false;
			int px = this.@_g.posX;
			int py = this.@_g.posY;
			int x = this1.minX;
			int x1 = this1.minY;
			int x2 = this1.maxX;
			int x3 = this1.maxY;
			int dirx = this.subGoalX[0] - px;
			int diry = this.subGoalY[0] - py;
			int w = x2 - x;
			int h = x3 - x1;
			// mx and my are twice the offset from the box centre to the segment's midpoint, and w
			// and h are the full box sizes. Comparing |mx| with w + |dirx| is therefore the
			// separating-axis test on x with both sides doubled, so no division is needed.
			int mx = (px + (px + dirx)) - (x + x2);
			int my = (py + (py + diry)) - (x1 + x3);
			double adx = global::System.Math.Abs(dirx);
			double ady = global::System.Math.Abs(diry);
			if (global::System.Math.Abs(mx) < (w + adx)) {
				if (global::System.Math.Abs(my) < (h + ady)) {
					// This third axis is perpendicular to the segment. The cross product of the
					// direction with the doubled midpoint offset must be smaller than the box's
					// extent projected onto that axis. Otherwise the segment passes beside the
					// box.
					if (global::System.Math.Abs(((dirx * my) - (diry * mx))) < (w * ady + h * adx)) {
						hitBB = true;
					}
					else {
						hitBB = false;
					}
					
				}
				else {
					hitBB = false;
				}
				
			}
			else {
				hitBB = false;
			}
			
			if (!hitBB) {
				return false;
			}
			
			HitResult hit = default(HitResult);
			int ox = this.@_g.posX;
			int oy = this.@_g.posY;
			int x4 = this1.minX;
			int x5 = this1.minY;
			int x6 = this1.maxX;
			int x7 = this1.maxY;
			bool xIn = false;
			bool yIn = false;
			int xt1 = 0;
			int yt1 = 0;
			int dirx1 = this.subGoalX[0] - ox;
			int diry1 = this.subGoalY[0] - oy;
			// xt1 and yt1 are the box face nearest the origin on each axis, or the origin's own
			// coordinate when it lies within that axis's range. If it lies within both ranges, the
			// origin is inside the box.
			if (ox < x4) {
				xt1 = x4;
			}
			else if (ox > x6) {
				xt1 = x6;
			}
			else {
				xt1 = ox;
				xIn = true;
			}
			
			if (oy < x5) {
				yt1 = x5;
			}
			else if (oy > x7) {
				yt1 = x7;
			}
			else {
				yt1 = oy;
				yIn = true;
			}
			
			if (xIn && yIn) {
				hit = HitResult.inside;
			}
			else {
				int xt2 = 0;
				int yt2 = 0;
				int dxr = 0;
				int dyr = 0;
				// For each axis the origin is outside of, the entry time is the distance to the
				// near face over the absolute travel, stored as a numerator and a positive
				// denominator. If the unit moves away from the face, the numerator is negative. An
				// axis the origin already lies within, or one with no movement, gets -1/1 and
				// never bounds the entry.
				if (!xIn && dirx1 != 0) {
					if (dirx1 > 0) {
						xt2 = (xt1 - ox);
						dyr = dirx1;
					}
					else {
						xt2 = -(xt1 - ox);
						dyr = -dirx1;
					}
					
				}
				else {
					xt2 = -1;
					dyr = 1;
				}
				
				if (!yIn && diry1 != 0) {
					if (diry1 > 0) {
						yt2 = (yt1 - oy);
						dxr = diry1;
					}
					else {
						yt2 = -(yt1 - oy);
						dxr = -diry1;
					}
					
				}
				else {
					yt2 = -1;
					dxr = 1;
				}
				
				int num = 0;
				// The two entry times are compared by cross-multiplying positive denominators, and
				// the later one is kept. Example: origin (0,0), goal (10,0), box x 4 to 6 and y -1
				// to 1. This gives x time 4/10 and y time -1/1, so x wins. The time lies in 0 to
				// 1, and y at that time is 0, inside -1 to 1. The hit is therefore 4/10.
				if ((xt2 * dxr) < (yt2 * dyr)) {
					// An entry time below 0 or past the end of the segment means there is no hit
					// on this segment.
					if (yt2 < 0 || yt2 > dxr) {
						hit = HitResult.failed;
					}
					else {
						// num is the other coordinate at the entry time, scaled by the denominator
						// (ox * dxr + yt2 * dirx1). This lets it be checked against the box edges
						// scaled the same way without dividing.
						num = ((ox * dxr) + (yt2 * dirx1));
						if (num < (x4 * dxr) || num > (x6 * dxr)) {
							hit = HitResult.failed;
						}
						else {
							hit = new HitResult(yt2, dxr, default(global::evtedor.battle.entities.MapObject));
						}
						
					}
					
				}
				else {
					if (xt2 < 0 || xt2 > dyr) {
						hit = HitResult.failed;
					}
					else {
						num = ((oy * dyr) + (xt2 * diry1));
						if (num < (x5 * dyr) || num > (x7 * dyr)) {
							hit = HitResult.failed;
						}
						else {
							hit = new HitResult(xt2, dyr, default(global::evtedor.battle.entities.MapObject));
						}
						
					}
					
				}
				
			}
			
			HitResult hitTest = hit;
			// Fractions are compared by cross-multiplication, so only a strictly earlier hit
			// replaces the current one. HitResult.failed and HitResult.inside carry their own dt
			// and dr, and those values decide how they compare here.
			if ((hitTest.dt * this.closestHit[0].dr) < (hitTest.dr * this.closestHit[0].dt)) {
				this.closest[0] = this1;
				this.closestHit[0] = hitTest;
			}
			
			return false;
		}
		
	}
	
	
	public class Unit_makeShot_594__Fun : global::haxe.lang.Function {
		
		public Unit_makeShot_594__Fun(global::evtedor.battle.entities.Building target, int damage, global::evtedor.battle.entities.Unit _g) : base(0, 0) {
			this.target = target;
			this.damage = damage;
			this._g = _g;
		}
		
		public global::evtedor.battle.entities.Building target;
		
		public int damage;
		
		public global::evtedor.battle.entities.Unit _g;
		
		public override object __hx_invoke0_o() {
			// The captured damage is applied with the attacker's energyGain, and the building's
			// health fraction is reported through ObjectHit.
			this.target.changeHealth(-this.damage, this.@_g.stats.energyGain);
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
				int __temp_funcInst_id757 = this.target.id;
				eventHandler.ObjectHit(__temp_funcInst_id757, ( ( (double) (this.target.health) ) / ( (double) (this.target.stats.health) ) ));
			}
			
			return default(object);
		}
		
	}
	
	
	public class Unit_makeShotAtUnit_609__Fun : global::haxe.lang.Function {
		
		public Unit_makeShotAtUnit_609__Fun(global::evtedor.battle.entities.Unit target, int damage) : base(0, 0) {
			this.target = target;
			this.damage = damage;
		}
		
		public global::evtedor.battle.entities.Unit target;
		
		public int damage;
		
		public override object __hx_invoke0_o() {
			// The captured damage is applied to the target unit with no health check first, then
			// reported as UnitHit.
			this.target.changeHealth(-this.damage);
			if (global::evtedor.battle.State.instance.eventHandler != null) {
				global::evtedor.battle.IEventHandler eventHandler = global::evtedor.battle.State.instance.eventHandler;
				int __temp_funcInst_id762 = this.target.id;
				eventHandler.UnitHit(__temp_funcInst_id762, ( ( (double) (this.target.health) ) / ( (double) (this.target.stats.health) ) ));
			}
			
			return default(object);
		}
		
	}
	
	
	public class Unit_selectDefenderTarget_669__Fun : global::haxe.lang.Function {
		
		public Unit_selectDefenderTarget_669__Fun(int[] worstClosestRangeSq, int[] found, int[] closestRangeSq, int[] closest, global::evtedor.battle.entities.Unit _g) : base(1, 1) {
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		public int[] worstClosestRangeSq;
		
		public int[] found;
		
		public int[] closestRangeSq;
		
		public int[] closest;
		
		public global::evtedor.battle.entities.Unit _g;
		
		/// <summary>
		/// closest holds attacker indices, not units. There is no minimum range and no smoke check,
		/// so only missing or dead attackers are skipped.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int attacker = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit other = global::evtedor.battle.State.instance.attackers[attacker];
			if (other == null || other.health <= 0) {
				return ((double) (this.worstClosestRangeSq[0]) );
			}
			
			int x = this._g.posX - other.posX;
			int f = x * x;
			
			int x1 = this._g.posY - other.posY;
			int f1 = x1 * x1;
			
			int distSq = f + f1;
			int i = 3;
			// This reject is inclusive, unlike the turret's: a candidate equal to the current
			// fourth-best distance is dropped, so ties never displace a unit already in the list.
			if (distSq >= this.worstClosestRangeSq[0]) {
				return ((double) (this.worstClosestRangeSq[0]) );
			}
			
			this.found[0]++;
			// This shifts worse entries back one slot until the new distance fits. With [5, 9, 12,
			// 20] and distSq 7, the list becomes [5, 7, 9, 12], and the cutoff becomes 12.
			while(i != 0 && distSq < this.closestRangeSq[i - 1]){
				this.closestRangeSq[i] = this.closestRangeSq[i - 1];
				this.closest[i] = this.closest[i - 1];
				i--;
			}
			
			this.closestRangeSq[i] = distSq;
			this.closest[i] = attacker;
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			return ((double) (this.worstClosestRangeSq[0]) );
		}
		
	}
	
	
}
