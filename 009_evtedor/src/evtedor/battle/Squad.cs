/*
 * These function objects carry out a squad's staged arrival in battle. They build units, register
 * them in the shared State arrays, place them at a border point and schedule follow-up work as
 * TimeoutEvents in State.timeout. Squad_deploy_137__Fun creates one unit per run and reschedules
 * until deployedCount reaches totalCount, and Squad_deploy_180__Fun wraps such a step to deploy a
 * live hero. The drop classes land units at random times over a period, and the getTargets
 * callbacks keep the four buildings or defenders nearest the squad leader. Each placement raises
 * _g.deployedDone, and the flare is released once that equals totalCount.
 */
using System;

namespace evtedor.battle
{
	/// <summary>
	/// Runs when the delay scheduled by Squad_deploy_137__Fun for a self-deployed unit expires, and
	/// places that unit at the border point.
	/// </summary>
	public class Squad_deploy_145__Fun : global::haxe.lang.Function
	{
		public Squad_deploy_145__Fun(global::evtedor.battle.entities.Unit newUnit, Vec2 borderPt, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.newUnit = newUnit;
			this.borderPt = borderPt;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			// A unit that retreated while walking in is left alone. The early return also skips
			// the deployedDone increment, so this unit is not counted toward totalCount.
			if (((object) (this.newUnit.state) ) == ( ((object) (global::evtedor.battle.entities.UnitState.RETREATED)) ))
			{
				return null;
			}
			
			this.newUnit.deployAt(this.borderPt);
			// Without a flare the unit is ordered straight to the border point; with one it is
			// handed to the flare instead.
			if (( this._g.flare == null ))
			{
				this.newUnit.orderTargetPos(this.borderPt.x, this.borderPt.y, 1);
			}
			else
			{
				this._g.flare.addUnit(this.newUnit);
			}
			
			this._g.deployedDone = ( this._g.deployedDone + 1 );
			// This check comes after the increment, so the unit that makes deployedDone equal
			// totalCount is the one that calls remRef and clears _g.flare. Placements after that
			// see a null flare.
			if ((( this._g.deployedDone == this._g.totalCount ) && ( this._g.flare != null )))
			{
				this._g.flare.remRef();
				this._g.flare = null;
			}
			
			
			return null;
		}
		
		
		public global::evtedor.battle.entities.Unit newUnit;
		
		public Vec2 borderPt;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Creates one squad unit per call and registers it as an attacker. It places the unit now, or
	/// after a delay if the squad is self-deployed, and schedules the next call while units remain.
	/// It returns the new Unit so that a wrapper can act on it.
	/// </summary>
	public class Squad_deploy_137__Fun : global::haxe.lang.Function
	{
		public Squad_deploy_137__Fun(global::evtedor.battle.UnitLevelDef[] unitLevelDef, int[] unitLevel, global::evtedor.battle.UnitDef[] unitDef, Vec2[] deployPt, global::haxe.lang.Function[] deployNext, int delay, Vec2 borderPt, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.unitLevelDef = unitLevelDef;
			this.unitLevel = unitLevel;
			this.unitDef = unitDef;
			this.deployPt = deployPt;
			this.deployNext = deployNext;
			this.delay = delay;
			this.borderPt = borderPt;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			// Every constructor argument is read from element 0 of a one-element array, so the
			// unit uses whatever a holder of the same array last stored there.
			// Squad_deploy_180__Fun can swap hero data in this way. The new id is
			// State.instance.nextUnitId, which is advanced only after the unit is stored.
			global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (this.unitDef[0].ctor.__hx_invokeDynamic(new global::haxe.root.Array<object>(new object[]{this.unitDef[0], this.unitLevel[0], this.deployPt[0].x, this.deployPt[0].y, this._g.id, global::evtedor.battle.State.instance.nextUnitId, this.unitLevelDef[0]}))) );
			// State.attackers is grown when full, before the write below, so attackerIndex always
			// falls inside the array.
			if (( global::evtedor.battle.State.instance.attackersCount >= ((global::System.Array) (global::evtedor.battle.State.instance.attackers) ).Length ))
			{
				global::evtedor.battle.State.instance.attackers = global::evtedor.battle.State.doubleVector_evtedor_battle_entities_Unit(global::evtedor.battle.State.instance.attackers);
			}
			
			int attackerIndex = global::evtedor.battle.State.instance.attackersCount++;
			global::evtedor.battle.State.instance.attackers[attackerIndex] = unit;
			global::evtedor.battle.State.instance.nextUnitId++;
			// Self-deployed units first walk to the border. Their actual placement waits delay in
			// a Squad_deploy_145__Fun event, so deployedDone lags behind deployedCount.
			if (this._g.selfdeployed)
			{
				unit.moveToSubgoal(this.borderPt.x, this.borderPt.y, this.delay, null);
				global::evtedor.battle.State state = global::evtedor.battle.State.instance;
				// The timeout id is taken before any array growth, and both counters advance once
				// per scheduled event.
				int timeoutId = state.nextTimeoutId++;
				if (( state.timeoutCount >= ((global::System.Array) (state.timeout) ).Length ))
				{
					state.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(state.timeout);
				}
				
				int timeoutIndex = state.timeoutCount++;
				global::evtedor.battle.TimeoutEvent deployEvent = new global::evtedor.battle.TimeoutEvent(( global::evtedor.battle.State.instance.time + this.delay ), new global::evtedor.battle.Squad_deploy_145__Fun(unit, this.borderPt, this._g), timeoutId);
				state.timeout[timeoutIndex] = deployEvent;
			}
			else
			{
				unit.deployAt(this.borderPt);
				if (( this._g.flare == null ))
				{
					unit.orderTargetPos(this.borderPt.x, this.borderPt.y, 1);
				}
				else
				{
					this._g.flare.addUnit(unit);
				}
				
				this._g.deployedDone = ( this._g.deployedDone + 1 );
				if ((( this._g.deployedDone == this._g.totalCount ) && ( this._g.flare != null )))
				{
					this._g.flare.remRef();
					this._g.flare = null;
				}
				
			}
			
			// deployedCount counts units created, while deployedDone counts units placed. Only
			// deployedCount decides whether another step is scheduled.
			this._g.deployedCount = ( this._g.deployedCount + 1 );
			if (( this._g.deployedCount < this._g.totalCount ))
			{
				{
					int timerId = 0;
					global::evtedor.battle.State state = global::evtedor.battle.State.instance;
					int timeoutId = state.nextTimeoutId++;
					if (( state.timeoutCount >= ((global::System.Array) (state.timeout) ).Length ))
					{
						state.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(state.timeout);
					}
					
					int timeoutIndex = state.timeoutCount++;
					// The gap to the next unit is cellSize*4*1000/speed, using integer division.
					// For example, cellSize 8 and speed 64 put the next step 500 after the current
					// time, when deployNext[0] runs.
					global::evtedor.battle.TimeoutEvent nextEvent = new global::evtedor.battle.TimeoutEvent(((global::evtedor.battle.State.instance.time + ( ( ( this.unitDef[0].cellSize * 4 ) * 1000 ) / this.unitDef[0].speed )) | 0), this.deployNext[0], timeoutId);
					state.timeout[timeoutIndex] = nextEvent;
					timerId = timeoutId;
					// deployTimer holds the id of the pending next-step event. It becomes -1 once
					// the last unit has been created.
					this._g.deployTimer = timerId;
				}
				
			}
			else
			{
				this._g.deployTimer = -1;
			}
			
			
			return unit;
		}
		
		
		public global::evtedor.battle.UnitLevelDef[] unitLevelDef;
		
		public int[] unitLevel;
		
		public global::evtedor.battle.UnitDef[] unitDef;
		
		public Vec2[] deployPt;
		
		public global::haxe.lang.Function[] deployNext;
		
		public int delay;
		
		public Vec2 borderPt;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// While the hero is alive, this deploys the squad's hero in place of the next regular unit. It
	/// does so by overwriting the shared unit data for one call to deployNext1.
	/// </summary>
	public class Squad_deploy_180__Fun : global::haxe.lang.Function
	{
		public Squad_deploy_180__Fun(global::evtedor.battle.UnitLevelDef[] unitLevelDef, int[] unitLevel, global::evtedor.battle.UnitDef[] unitDef, Vec2[] deployPt, global::haxe.lang.Function deployNext1, int delay, Vec2 borderPt, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.unitLevelDef = unitLevelDef;
			this.unitLevel = unitLevel;
			this.unitDef = unitDef;
			this.deployPt = deployPt;
			this.deployNext1 = deployNext1;
			this.delay = delay;
			this.borderPt = borderPt;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			// A null or dead hero falls to the else branch, which runs deployNext1 unchanged.
			if ((( this._g.hero != null ) && ( this._g.hero.health > 0 )))
			{
				// The current definition, level, level data and deploy point are saved here so
				// they can be put back after the hero is built.
				global::evtedor.battle.UnitDef oldDef_unitDef = this.unitDef[0];
				int oldDef_unitLevel = this.unitLevel[0];
				global::evtedor.battle.UnitLevelDef oldDef_unitLevelDef = this.unitLevelDef[0];
				Vec2 deployPt = this.deployPt[0];
				this.unitDef[0] = ((global::evtedor.battle.UnitDef) (global::evtedor.battle.State.instance.defs.heroes.@get(this._g.hero.def)) );
				this.unitLevel[0] = this._g.hero.level;
				// Health and damage come from the hero record scaled by 100, so health 35 becomes
				// 3500.
				this.unitLevelDef[0] = new global::evtedor.battle.UnitLevelDef();
				this.unitLevelDef[0].health = ( this._g.hero.health * 100 );
				this.unitLevelDef[0].damage = ( this._g.hero.damage * 100 );
				// For a self-deployed squad, the hero starts back from the border along deployDir,
				// by a distance of speed*delay/1000.
				if (this._g.selfdeployed)
				{
					Vec2 deployDir = new Vec2(this._g.deployDir.x, this._g.deployDir.y);
					// Integer division truncates the distance; speed 100 and delay 2000 give 200.
					int howFar = ( ( ( this.unitDef[0].speed * this.delay ) / 1000 ) | 0 );
					Vec2 retVal = null;
					deployDir.x = ( deployDir.x * howFar );
					deployDir.y = ( deployDir.y * howFar );
					// retVal and retVal1 are the same object as deployDir, so the division below
					// scales deployDir itself.
					retVal = deployDir;
					Vec2 retVal1 = retVal;
					int retVal2 = 0;
					int retVal3 = 0;
					Vec2 dir = this._g.deployDir;
					retVal3 = ( ( dir.x * this._g.deployDir.x ) + ( dir.y * this._g.deployDir.y ) );
					double length = global::System.Math.Sqrt(((double) (retVal3) ));
					retVal2 = ((int) (length) );
					// lenSq holds the truncated length of deployDir, not its square. A zero
					// deployDir makes it 0, and the integer division then throws.
					int lenSq = retVal2;
					{
						retVal1.x = ( retVal1.x / lenSq );
						retVal1.y = ( retVal1.y / lenSq );
						retVal = retVal1;
					}
					
					// Worked example: deployDir (3,4) with howFar 200 gives (600,800), and
					// dividing by the length 5 gives (120,160). The hero therefore starts at
					// borderPt minus (120,160).
					this.deployPt[0] = new Vec2(this.borderPt.x - ( deployDir.x ), this.borderPt.y - ( deployDir.y ));
				}
				
				// The result is cast to Unit and then receives the hero's skill. The cast holds
				// when deployNext1 is a Squad_deploy_137__Fun, which returns the unit it created.
				global::evtedor.battle.entities.Unit heroUnit = ((global::evtedor.battle.entities.Unit) (this.deployNext1.__hx_invoke0_o()) );
				if (( this._g.hero.skill != null ))
				{
					global::evtedor.battle.skills.SkillDef skillDef = ((global::evtedor.battle.skills.SkillDef) (global::evtedor.battle.State.instance.defs.skills.@get(this._g.hero.skill.def)) );
					skillDef.applySelf(heroUnit, this._g.hero.skill.power);
				}
				
				// The saved data is restored right after the call, so any later reader of these
				// arrays sees the regular unit data again.
				this.unitDef[0] = oldDef_unitDef;
				this.unitLevel[0] = oldDef_unitLevel;
				this.unitLevelDef[0] = oldDef_unitLevelDef;
				this.deployPt[0] = deployPt;
			}
			else
			{
				this.deployNext1.__hx_invoke0_o();
			}
			
			return null;
		}
		
		
		public global::evtedor.battle.UnitLevelDef[] unitLevelDef;
		
		public int[] unitLevel;
		
		public global::evtedor.battle.UnitDef[] unitDef;
		
		public Vec2[] deployPt;
		
		public global::haxe.lang.Function deployNext1;
		
		public int delay;
		
		public Vec2 borderPt;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Places a unit dropped onto the field, counts it as done, and then handles it according to
	/// the battle state.
	/// </summary>
	public class Squad_dropUnit_241__Fun : global::haxe.lang.Function
	{
		public Squad_dropUnit_241__Fun(global::evtedor.battle.entities.Unit newUnit, Vec2 deployPt, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.newUnit = newUnit;
			this.deployPt = deployPt;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			this.newUnit.deployAt(this.deployPt);
			// deployedDone rises before the retreat and end-of-battle checks, so a unit killed on
			// arrival still counts toward releasing the flare.
			this._g.deployedDone = ( this._g.deployedDone + 1 );
			if (global::evtedor.battle.State.instance.retreat)
			{
				// During a retreat, the unit is killed at once by subtracting its whole health.
				this.newUnit.changeHealth(-( this.newUnit.health ));
			}
			else if ( ! (global::evtedor.battle.State.instance.atEndBattle()) )
			{
				if (( this._g.flare == null ))
				{
					this.newUnit.orderTargetPos(this.deployPt.x, this.deployPt.y, 1);
				}
				else
				{
					this._g.flare.addUnit(this.newUnit);
				}
				
			}
			
			if ((( this._g.deployedDone == this._g.totalCount ) && ( this._g.flare != null )))
			{
				this._g.flare.remRef();
				this._g.flare = null;
			}
			
			
			return null;
		}
		
		
		public global::evtedor.battle.entities.Unit newUnit;
		
		public Vec2 deployPt;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Drops one regular unit of the squad's own type and level. It passes default(UnitLevelDef)
	/// where the hero path passes its scaled level data.
	/// </summary>
	public class Squad_drop_275__Fun : global::haxe.lang.Function
	{
		public Squad_drop_275__Fun(int spread, int posY, int posX, int duration, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.spread = spread;
			this.posY = posY;
			this.posX = posX;
			this.duration = duration;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			this._g.dropUnit(this.posX, this.posY, this.spread, this.duration, this._g.unitsDef, this._g.unitsLevel, default(global::evtedor.battle.UnitLevelDef));
			return null;
		}
		
		
		public int spread;
		
		public int posY;
		
		public int posX;
		
		public int duration;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Starts a drop. A live hero lands immediately, and each of the unitsCount regular units gets
	/// its own event at a pseudo-random time in [time, time + period).
	/// </summary>
	public class Squad_drop_265__Fun : global::haxe.lang.Function
	{
		public Squad_drop_265__Fun(int spread, int posY, int posX, int period, int duration, global::evtedor.battle.Squad _g) : base(0, 0)
		{
			this.spread = spread;
			this.posY = posY;
			this.posX = posX;
			this.period = period;
			this.duration = duration;
			this._g = _g;
		}
		
		
		public override object __hx_invoke0_o()
		{
			if ((( this._g.hero != null ) && ( this._g.hero.health > 0 )))
			{
				global::evtedor.battle.UnitDef heroDef = ((global::evtedor.battle.UnitDef) (global::evtedor.battle.State.instance.defs.heroes.@get(this._g.hero.def)) );
				global::evtedor.battle.UnitLevelDef heroUnitDef = new global::evtedor.battle.UnitLevelDef();
				heroUnitDef.health = ( this._g.hero.health * 100 );
				heroUnitDef.damage = ( this._g.hero.damage * 100 );
				this._g.dropUnit(this.posX, this.posY, this.spread, this.duration, heroDef, this._g.hero.level, heroUnitDef);
			}
			
			int i = 0;
			int count = this._g.unitsCount;
			while (( i < count ))
			{
				i++;
				global::evtedor.battle.State state = global::evtedor.battle.State.instance;
				int rnd = 0;
				global::evtedor.battle.State seedState = global::evtedor.battle.State.instance;
				// This is a linear congruential step on the shared State.seed. seed*9301 can
				// exceed the int range and wrap negative; the mask clears the sign bit, so the
				// modulo leaves seed in 0..233279.
				seedState.seed = ( ( ( ( seedState.seed * 9301 ) + 49297 ) & 134217727 ) % 233280 );
				// This maps the seed to 0..period-1. For example, seed 49297 with period 1000
				// gives 49297000/233280 = 211.
				rnd = ( seedState.seed * this.period / 233280 );
				int time = ( global::evtedor.battle.State.instance.time + ( ( rnd ) | 0 ) );
				int timeoutId = state.nextTimeoutId++;
				if (( state.timeoutCount >= ((global::System.Array) (state.timeout) ).Length ))
				{
					state.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(state.timeout);
				}
				
				int timeoutIndex = state.timeoutCount++;
				// Each event gets its own Squad_drop_275__Fun, so units land one by one at their
				// drawn times.
				global::evtedor.battle.TimeoutEvent dropEvent = new global::evtedor.battle.TimeoutEvent(time, new global::evtedor.battle.Squad_drop_275__Fun(this.spread, this.posY, this.posX, this.duration, this._g), timeoutId);
				state.timeout[timeoutIndex] = dropEvent;
			}
			
			
			return null;
		}
		
		
		public int spread;
		
		public int posY;
		
		public int posX;
		
		public int period;
		
		public int duration;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Reports a retreated unit's id to the event handler when one is set, and does nothing
	/// otherwise.
	/// </summary>
	public class Squad_unitRetreated_314__Fun : global::haxe.lang.Function
	{
		public Squad_unitRetreated_314__Fun(global::evtedor.battle.entities.Unit unit) : base(0, 0)
		{
			this.unit = unit;
		}
		
		
		public override object __hx_invoke0_o()
		{
			if (( global::evtedor.battle.State.instance.eventHandler != null ))
			{
				global::evtedor.battle.State.instance.eventHandler.UnitRetreat(this.unit.id);
			}
			
			return null;
		}
		
		
		public global::evtedor.battle.entities.Unit unit;
		
	}
	
	
	/// <summary>
	/// A query callback that keeps the four buildings nearest the squad leader in closest and
	/// closestRangeSq, sorted by squared distance.
	/// </summary>
	public class Squad_getTargets_367__Fun : global::haxe.lang.Function
	{
		public Squad_getTargets_367__Fun(int[] worstClosestRangeSq, int[] found, int[] closestRangeSq, global::evtedor.battle.entities.Entity[] closest, global::evtedor.battle.Squad _g) : base(1, 1)
		{
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		
		/// <summary>
		/// The index arrives either as a raw double or as a boxed value. When the boxed value is
		/// undefined, the double is used.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			int other = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Building entity = ((object) (global::evtedor.battle.State.instance.objects[other]) ) as global::evtedor.battle.entities.Building;
			// Non-buildings, empty slots and destroyed buildings are skipped and leave the cutoff
			// unchanged.
			if (( ( entity == null ) || ( entity.health <= 0 ) ))
			{
				return this.worstClosestRangeSq[0];
			}
			
			int x = 0;
			int dx = ( this._g.leader.posX - entity.posX );
			x = ( dx * dx );
			int y = 0;
			int dy = ( this._g.leader.posY - entity.posY );
			y = ( dy * dy );
			int rSq = ( x + y );
			int i = 3;
			// worstClosestRangeSq[0] mirrors closestRangeSq[3]. A candidate that is no nearer than
			// the fourth entry cannot enter the list.
			if (( rSq >= this.worstClosestRangeSq[0] ))
			{
				return this.worstClosestRangeSq[0];
			}
			
			// found counts accepted insertions, so it can exceed 4 when nearer buildings push
			// earlier ones out.
			this.found[0]++;
			// Insertion step example: with [10,50,90,200] and rSq 40, the entries 90 and 50 shift
			// down and 200 falls off. The result is [10,40,50,90] with cutoff 90.
			while ((( i != 0 ) && ( rSq < this.closestRangeSq[( i - 1 )] )))
			{
				this.closestRangeSq[i] = this.closestRangeSq[( i - 1 )];
				this.closest[i] = this.closest[( i - 1 )];
				i--;
			}
			
			this.closestRangeSq[i] = rSq;
			this.closest[i] = entity;
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			return this.worstClosestRangeSq[0];
		}
		
		
		public int[] worstClosestRangeSq;
		
		public int[] found;
		
		public int[] closestRangeSq;
		
		public global::evtedor.battle.entities.Entity[] closest;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
	/// <summary>
	/// Runs the same nearest-four search as Squad_getTargets_367__Fun, but over State.defenders
	/// instead of buildings.
	/// </summary>
	public class Squad_getTargets_391__Fun : global::haxe.lang.Function
	{
		public Squad_getTargets_391__Fun(int[] worstClosestRangeSq, int[] found, int[] closestRangeSq, global::evtedor.battle.entities.Entity[] closest, global::evtedor.battle.Squad _g) : base(1, 1)
		{
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			int other = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float1) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn1)) );
			global::evtedor.battle.entities.Unit entity = global::evtedor.battle.State.instance.defenders[other];
			// Defenders that are missing, dead or INACTIVE are skipped. The state is compared by
			// reference.
			if ((( ( ( entity == null ) || ( entity.health <= 0 ) ) || ( ((object) (entity.state) ) == ((object) (global::evtedor.battle.entities.UnitState.INACTIVE)) ) )))
			{
				return this.worstClosestRangeSq[0];
			}
			
			int x = 0;
			int dx = ( this._g.leader.posX - entity.posX );
			x = ( dx * dx );
			int y = 0;
			int dy = ( this._g.leader.posY - entity.posY );
			y = ( dy * dy );
			int rSq = ( x + y );
			int i = 3;
			if (( rSq >= this.worstClosestRangeSq[0] ))
			{
				return this.worstClosestRangeSq[0];
			}
			
			this.found[0]++;
			while ((( i != 0 ) && ( rSq < this.closestRangeSq[( i - 1 )] )))
			{
				this.closestRangeSq[i] = this.closestRangeSq[( i - 1 )];
				this.closest[i] = this.closest[( i - 1 )];
				i--;
			}
			
			this.closestRangeSq[i] = rSq;
			this.closest[i] = entity;
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			return this.worstClosestRangeSq[0];
		}
		
		
		public int[] worstClosestRangeSq;
		
		public int[] found;
		
		public int[] closestRangeSq;
		
		public global::evtedor.battle.entities.Entity[] closest;
		
		public global::evtedor.battle.Squad _g;
		
	}
	
	
}
