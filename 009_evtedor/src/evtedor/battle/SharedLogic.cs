/*
 * Holds the callable objects that the battle simulation passes around as function values: entity
 * factories, scan callbacks that take an index into State.instance's objects, attackers or
 * defenders arrays, and deferred actions queued as TimeoutEvents. Scan callbacks read the shared
 * arrays for one index and write what they find into one-element arrays or a haxe Array captured
 * at construction, where the code that built them reads the result afterwards. Each deferred
 * action appends to State.instance.timeout, taking an id from nextTimeoutId and doubling the array
 * once timeoutCount reaches its length. Squad deployment chains itself: each deployed unit queues
 * the next until deployedCount reaches totalCount.
 */
namespace evtedor.battle {
	/// <summary>
	/// Three-argument factory that builds a Building from (def, state, id). Each argument arrives
	/// as a numeric slot plus an object slot, and the object slot is used unless it holds
	/// haxe.lang.Runtime.undefined.
	/// </summary>
	public class MapObjectDef_Anon_150__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_150__Fun __hx_current;
		
		public MapObjectDef_Anon_150__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			// The cast of the object slot to MapObjectDef is taken for any value but
			// Runtime.undefined, including null, which passes through as a null def.
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			// id comes from Runtime.toInt on the object slot, or from the numeric slot truncated
			// toward zero by the int cast, so 7.9 becomes 7.
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.Building(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same unpacking of def, state and id as the Building factory, but the result is an HQ.
	/// </summary>
	public class MapObjectDef_Anon_151__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_151__Fun __hx_current;
		
		public MapObjectDef_Anon_151__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.HQ(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing an Outpost.
	/// </summary>
	public class MapObjectDef_Anon_152__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_152__Fun __hx_current;
		
		public MapObjectDef_Anon_152__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.Outpost(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing a Turret.
	/// </summary>
	public class MapObjectDef_Anon_153__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_153__Fun __hx_current;
		
		public MapObjectDef_Anon_153__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.Turret(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing a MachineGun.
	/// </summary>
	public class MapObjectDef_Anon_154__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_154__Fun __hx_current;
		
		public MapObjectDef_Anon_154__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.MachineGun(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing a Mortar.
	/// </summary>
	public class MapObjectDef_Anon_155__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_155__Fun __hx_current;
		
		public MapObjectDef_Anon_155__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.Mortar(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing an AcidGun.
	/// </summary>
	public class MapObjectDef_Anon_156__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_156__Fun __hx_current;
		
		public MapObjectDef_Anon_156__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.AcidGun(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing a RocketLauncher.
	/// </summary>
	public class MapObjectDef_Anon_157__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_157__Fun __hx_current;
		
		public MapObjectDef_Anon_157__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.RocketLauncher(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing a TeslaGun.
	/// </summary>
	public class MapObjectDef_Anon_158__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_158__Fun __hx_current;
		
		public MapObjectDef_Anon_158__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.TeslaGun(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Same three-slot unpacking, producing an Obstacle.
	/// </summary>
	public class MapObjectDef_Anon_159__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.MapObjectDef_Anon_159__Fun __hx_current;
		
		public MapObjectDef_Anon_159__Fun() : base(3, 0) {
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			global::evtedor.battle.MapObjectDef def = ((global::evtedor.battle.MapObjectDef) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.MapObjectDef) (__fn_dyn1)))) ));
			global::evtedor.battle.ObjectState state = ((global::evtedor.battle.ObjectState) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.ObjectState) (__fn_dyn2)))) ));
			int id = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn3 ? ((double) (__fn_float3)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn3))) ));
			return ((object) (new global::evtedor.battle.entities.Obstacle(def, state, id)) );
		}
		
	}
	/// <summary>
	/// Eight-argument factory for a plain Unit. It is invoked through __hx_invokeDynamic with all
	/// arguments packed into one array, which is how Squad_deploy_146 calls a unit definition's
	/// ctor.
	/// </summary>
	public class UnitDef_Anon_240__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.UnitDef_Anon_240__Fun __hx_current;
		
		public UnitDef_Anon_240__Fun() : base(8, 0) {
		}
		
		
		public override object __hx_invokeDynamic(global::haxe.root.Array __fn_dynargs) {
			// Slots are read out of order but by fixed index: 0 def, 1 level, 2 x, 3 y, 4 squadId,
			// 5 squadExtId, 6 id, 7 levelDef. This is the same order Squad_deploy_146 packs them
			// in, so changing the order on either side silently swaps values.
			global::evtedor.battle.UnitDef def = ((global::evtedor.battle.UnitDef) (__fn_dynargs.__get(0)) );
			global::evtedor.battle.UnitLevelDef levelDef = ((global::evtedor.battle.UnitLevelDef) (__fn_dynargs.__get(7)) );
			// The integer slots go through Runtime.toInt rather than a direct cast, because the
			// packed array holds them as boxed objects.
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(6))) );
			int squadExtId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(5))) );
			int squadId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(4))) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(3))) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(2))) );
			int level = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(1))) );
			return ((object) (new global::evtedor.battle.entities.Unit(def, level, x, y, squadId, squadExtId, id, levelDef)) );
		}
		
	}
	/// <summary>
	/// Same eight-slot layout as the plain Unit factory, producing a Tank.
	/// </summary>
	public class UnitDef_Anon_241__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.UnitDef_Anon_241__Fun __hx_current;
		
		public UnitDef_Anon_241__Fun() : base(8, 0) {
		}
		
		
		public override object __hx_invokeDynamic(global::haxe.root.Array __fn_dynargs) {
			global::evtedor.battle.UnitDef def = ((global::evtedor.battle.UnitDef) (__fn_dynargs.__get(0)) );
			global::evtedor.battle.UnitLevelDef levelDef = ((global::evtedor.battle.UnitLevelDef) (__fn_dynargs.__get(7)) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(6))) );
			int squadExtId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(5))) );
			int squadId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(4))) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(3))) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(2))) );
			int level = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(1))) );
			return ((object) (new global::evtedor.battle.entities.Tank(def, level, x, y, squadId, squadExtId, id, levelDef)) );
		}
		
	}
	/// <summary>
	/// Same eight-slot layout, producing a FlameThrower.
	/// </summary>
	public class UnitDef_Anon_242__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.UnitDef_Anon_242__Fun __hx_current;
		
		public UnitDef_Anon_242__Fun() : base(8, 0) {
		}
		
		
		public override object __hx_invokeDynamic(global::haxe.root.Array __fn_dynargs) {
			global::evtedor.battle.UnitDef def = ((global::evtedor.battle.UnitDef) (__fn_dynargs.__get(0)) );
			global::evtedor.battle.UnitLevelDef levelDef = ((global::evtedor.battle.UnitLevelDef) (__fn_dynargs.__get(7)) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(6))) );
			int squadExtId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(5))) );
			int squadId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(4))) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(3))) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(2))) );
			int level = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(1))) );
			return ((object) (new global::evtedor.battle.entities.FlameThrower(def, level, x, y, squadId, squadExtId, id, levelDef)) );
		}
		
	}
	/// <summary>
	/// Same eight-slot layout, producing a MachineGunner.
	/// </summary>
	public class UnitDef_Anon_243__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.battle.UnitDef_Anon_243__Fun __hx_current;
		
		public UnitDef_Anon_243__Fun() : base(8, 0) {
		}
		
		
		public override object __hx_invokeDynamic(global::haxe.root.Array __fn_dynargs) {
			global::evtedor.battle.UnitDef def = ((global::evtedor.battle.UnitDef) (__fn_dynargs.__get(0)) );
			global::evtedor.battle.UnitLevelDef levelDef = ((global::evtedor.battle.UnitLevelDef) (__fn_dynargs.__get(7)) );
			int id = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(6))) );
			int squadExtId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(5))) );
			int squadId = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(4))) );
			int y = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(3))) );
			int x = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(2))) );
			int level = ((int) (global::haxe.lang.Runtime.toInt(__fn_dynargs.__get(1))) );
			return ((object) (new global::evtedor.battle.entities.MachineGunner(def, level, x, y, squadId, squadExtId, id, levelDef)) );
		}
		
	}
	/// <summary>
	/// Scan callback that looks for a living building whose ext bounds contain the point (posX,
	/// posY). The first match is reported through targetObj[0].
	/// </summary>
	public class Flare_start_24__Fun : global::haxe.lang.Function {
		
		public Flare_start_24__Fun(global::evtedor.battle.entities.Building[] targetObj, int posY, int posX) : base(1, 1) {
			this.targetObj = targetObj;
			this.posY = posY;
			this.posX = posX;
		}
		
		
		/// <summary>
		/// One-element array used as an output box: the callback writes the matching building into
		/// slot 0, where its creator can read it after the scan. The array needs a length of at
		/// least 1.
		/// </summary>
		public  global::evtedor.battle.entities.Building[] targetObj;
		
		public  int posY;
		
		public  int posX;
		
		/// <summary>
		/// Returns -1.0 when index i matches and 0 otherwise, so the return value alone tells the
		/// two cases apart.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((double) (__fn_float1)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn1))) ));
			global::evtedor.battle.entities.MapObject[] this1 = global::evtedor.battle.State.instance.objects;
			// The `as` cast yields null for objects that are not Buildings and for null slots, and
			// both are skipped with 0.
			global::evtedor.battle.entities.Building building = this1[i] as global::evtedor.battle.entities.Building;
			if (( building == null )) {
				return ((double) (0) );
			}
			// Destroyed buildings, at health zero or below, never become targets.
			if ((building.health <= 0)) {
				return ((double) (0) );
			}
			// All four bounds are inclusive. With extMinX 10 and extMaxX 20, posX 20 matches and
			// 21 does not, and the Y bounds work the same way.
			if (((( ((( this.posX >= building.extMinX ) && ( this.posX <= building.extMaxX ))) && ( this.posY >= building.extMinY ) )) && ( this.posY <= building.extMaxY ))) {
				this.targetObj[0] = ((global::evtedor.battle.entities.Building) (building) );
				return -1.0;
			}
			else {
				return ((double) (0) );
			}
		}
		
	}
	/// <summary>
	/// Deploys one unit of a squad and returns it. While units remain, it queues the function in
	/// deployNext[0] to deploy the next one after a delay based on speed.
	/// </summary>
	public class Squad_deploy_146__Fun : global::haxe.lang.Function {
		
		public Squad_deploy_146__Fun(global::evtedor.battle.UnitLevelDef[] unitLevelDef, int[] unitLevel, global::evtedor.battle.UnitDef[] unitDef, global::evtedor.battle.Vec2 deployPt, global::haxe.lang.Function[] deployNext, int delay, global::evtedor.battle.Vec2 borderPt, global::evtedor.battle.Squad _g) : base(0, 0) {
			this.unitLevelDef = unitLevelDef;
			this.unitLevel = unitLevel;
			this.unitDef = unitDef;
			this.deployPt = deployPt;
			this.deployNext = deployNext;
			this.delay = delay;
			this.borderPt = borderPt;
			this._g = _g;
		}
		
		
		/// <summary>
		/// unitLevelDef, unitLevel and unitDef are one-element arrays read when this runs, so
		/// whatever sits in slot 0 at that moment decides which unit is created. Squad_deploy_189
		/// rewrites arrays like these around its call to deployNext1.
		/// </summary>
		public  global::evtedor.battle.UnitLevelDef[] unitLevelDef;
		
		public  int[] unitLevel;
		
		public  global::evtedor.battle.UnitDef[] unitDef;
		
		public  global::evtedor.battle.Vec2 deployPt;
		
		/// <summary>
		/// Read only when the next deployment is queued; the function stored in slot 0 at that
		/// moment is the one scheduled.
		/// </summary>
		public  global::haxe.lang.Function[] deployNext;
		
		/// <summary>
		/// Added to State.instance.time for the self-deployed move and for its follow-up timeout.
		/// </summary>
		public  int delay;
		
		/// <summary>
		/// Point where the unit is placed or toward which it moves; deployPt supplies the unit's
		/// starting coordinates.
		/// </summary>
		public  global::evtedor.battle.Vec2 borderPt;
		
		/// <summary>
		/// The squad being deployed. Its deployedCount, deployedDone and totalCount counters drive
		/// the chain.
		/// </summary>
		public  global::evtedor.battle.Squad _g;
		
		public override object __hx_invoke0_o() {
			// Calls the unit definition's ctor with eight packed arguments in the order the
			// UnitDef factories read them. The id passed is the current nextUnitId, which is
			// increased only after the unit is stored.
			global::haxe.lang.Function ctor = ((global::haxe.lang.Function) (this.unitDef[0].ctor) );
			global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (ctor.__hx_invokeDynamic(new global::haxe.root.Array<object>(new object[]{this.unitDef[0], this.unitLevel[0], this.deployPt.x, this.deployPt.y, this._g.id, this._g.extId, global::evtedor.battle.State.instance.nextUnitId, this.unitLevelDef[0]}))) );
			{
				// Doubles attackers before the write whenever attackersCount has reached the array
				// length, so the write at index attackersCount stays in bounds.
				if (( global::evtedor.battle.State.instance.attackersCount >= ((global::System.Array) (global::evtedor.battle.State.instance.attackers) ).Length )) {
					global::evtedor.battle.State.instance.attackers = global::evtedor.battle.State.doubleVector_evtedor_battle_entities_Unit(global::evtedor.battle.State.instance.attackers);
				}
				global::evtedor.battle.State this1 = global::evtedor.battle.State.instance;
				int i = this1.attackersCount;
				// attackersCount is advanced before the store and i keeps the old value as the
				// slot to fill. For example, a count of 5 writes slot 5 and leaves the count at 6.
				this1.attackersCount++;
				global::evtedor.battle.State.instance.attackers[i] = unit;
				++global::evtedor.battle.State.instance.nextUnitId;
			}
			// A self-deployed squad walks the unit to borderPt over delay and queues
			// Squad_deploy_154__Fun, with the unit, border point and squad, at time + delay. Other
			// squads make the unit appear directly at borderPt.
			if (this._g.selfdeployed) {
				unit.moveToSubgoal(this.borderPt.x, this.borderPt.y, this.delay, null);
				global::evtedor.battle.State this2 = global::evtedor.battle.State.instance;
				// The timeout id is taken before the capacity check, so ids keep rising whether or
				// not the array has to be doubled.
				int _hx_tmp = this2.nextTimeoutId++;
				if (( this2.timeoutCount >= ((global::System.Array) (this2.timeout) ).Length )) {
					this2.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(this2.timeout);
				}
				int j = this2.timeoutCount++;
				global::evtedor.battle.TimeoutEvent this3 = new global::evtedor.battle.TimeoutEvent(global::evtedor.battle.State.instance.time + this.delay, ((global::haxe.lang.Function) (new global::evtedor.battle.Squad_deploy_154__Fun(unit, this.borderPt, this._g)) ), _hx_tmp);
				this2.timeout[j] = this3;
			}
			else {
				// Without a flare the unit is ordered to borderPt itself; with a flare, the flare
				// takes the unit through addUnit.
				unit.deployAt(this.borderPt);
				if (( this._g.flare == null )) {
					unit.orderTargetPos(this.borderPt.x, this.borderPt.y, 1);
				}
				else {
					this._g.flare.addUnit(unit);
				}
				// deployedDone counts only units handled by this branch. When it equals
				// totalCount, the squad's flare is released with remRef and then cleared, so this
				// branch releases it at most once.
				this._g.deployedDone++;
				if (( this._g.deployedDone == this._g.totalCount )) {
					if (( this._g.flare != null )) {
						this._g.flare.remRef();
						this._g.flare = null;
					}
				}
			}
			// deployedCount counts every unit created in either branch, and it alone decides
			// whether another deployment is queued.
			this._g.deployedCount++;
			if (( this._g.deployedCount < this._g.totalCount )) {
				int _hx_tmp1 = 0;
				global::evtedor.battle.State this4 = global::evtedor.battle.State.instance;
				int _hx_tmp2 = this4.nextTimeoutId++;
				if (( this4.timeoutCount >= ((global::System.Array) (this4.timeout) ).Length )) {
					this4.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(this4.timeout);
				}
				int i1 = this4.timeoutCount++;
				// The spacing is (cellSize * 8 / 2.0 * 1000) / speed, truncated to int. With
				// cellSize 1 and speed 3 this gives 4000 / 3 = 1333.33, so the next deployment
				// runs 1333 after the current time.
				global::evtedor.battle.TimeoutEvent this5 = new global::evtedor.battle.TimeoutEvent(global::evtedor.battle.State.instance.time + ((int) ((((( this.unitDef[0].cellSize * 8 ) / 2.0 )) * 1000) / this.unitDef[0].speed) ), this.deployNext[0], _hx_tmp2);
				this4.timeout[i1] = this5;
				_hx_tmp1 = _hx_tmp2;
				// deployTimer holds the id of the queued timeout while more units remain, and
				// becomes -1 once the last unit is out.
				this._g.deployTimer = _hx_tmp1;
			}
			else {
				this._g.deployTimer = -1;
			}
			return unit;
		}
		
	}
	/// <summary>
	/// Wraps deployNext1. When the squad's hero is alive, it points the shared unit arrays at the
	/// hero before calling deployNext1 and applies the hero's skill to the unit returned; otherwise
	/// it just calls deployNext1.
	/// </summary>
	public class Squad_deploy_189__Fun : global::haxe.lang.Function {
		
		public Squad_deploy_189__Fun(global::evtedor.battle.UnitLevelDef[] unitLevelDef, int[] unitLevel, global::evtedor.battle.UnitDef[] unitDef, global::haxe.lang.Function deployNext1, global::evtedor.battle.Squad _g) : base(0, 0) {
			this.unitLevelDef = unitLevelDef;
			this.unitLevel = unitLevel;
			this.unitDef = unitDef;
			this.deployNext1 = deployNext1;
			this._g = _g;
		}
		
		
		public  global::evtedor.battle.UnitLevelDef[] unitLevelDef;
		
		public  int[] unitLevel;
		
		public  global::evtedor.battle.UnitDef[] unitDef;
		
		public  global::haxe.lang.Function deployNext1;
		
		public  global::evtedor.battle.Squad _g;
		
		public override object __hx_invoke0_o() {
			// A hero that exists but has health 0 or less is handled the same way as no hero at
			// all.
			if ((( this._g.hero != null ) && ( this._g.hero.health > 0 ))) {
				int this1 = this._g.hero.def;
				// The hero's def is an int key into State.instance.defs.heroes, and the value
				// found is cast to UnitDef.
				global::evtedor.battle.UnitDef value = ((global::evtedor.battle.UnitDef) (global::evtedor.battle.State.instance.defs.heroes.@get(this1)) );
				this.unitDef[0] = value;
				this.unitLevel[0] = this._g.hero.level;
				// A fresh UnitLevelDef carries the hero's stats multiplied by 100: hero health 15
				// and damage 3 become 1500 and 300. No other fields are set here.
				global::evtedor.battle.UnitLevelDef def = new global::evtedor.battle.UnitLevelDef();
				def.health = (this._g.hero.health * 100);
				def.damage = (this._g.hero.damage * 100);
				this.unitLevelDef[0] = def;
				// The result of deployNext1 is cast to Unit, so it has to return a Unit for the
				// skill step below to act on it.
				global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (this.deployNext1.__hx_invoke0_o()) );
				// The skill is optional. Its def is an int key into defs.skills, and its power is
				// passed to applySelf together with the new unit.
				if (( this._g.hero.skill != null )) {
					int this2 = this._g.hero.skill.def;
					global::evtedor.battle.skills.SkillDef skill = ((global::evtedor.battle.skills.SkillDef) (global::evtedor.battle.State.instance.defs.skills.@get(this2)) );
					skill.applySelf(unit, this._g.hero.skill.power);
				}
				// Puts the arrays back to the squad's regular unitsDef and unitsLevel with a null
				// level def, so later calls that read them deploy ordinary units.
				this.unitDef[0] = this._g.unitsDef;
				this.unitLevel[0] = this._g.unitsLevel;
				this.unitLevelDef[0] = null;
			}
			else {
				// Without a living hero the arrays are left unchanged and the result of
				// deployNext1 is discarded.
				this.deployNext1.__hx_invoke0_o();
			}
			return null;
		}
		
	}
	/// <summary>
	/// Deferred notice that reports the captured unit's id to the event handler as a retreat.
	/// </summary>
	public class Squad_unitRetreated_248__Fun : global::haxe.lang.Function {
		
		public Squad_unitRetreated_248__Fun(global::evtedor.battle.entities.Unit unit) : base(0, 0) {
			this.unit = unit;
		}
		
		
		public  global::evtedor.battle.entities.Unit unit;
		
		public override object __hx_invoke0_o() {
			// The handler is checked when this runs, not when it was queued, so a handler cleared
			// in between receives nothing.
			if (( global::evtedor.battle.State.instance.eventHandler != null )) {
				global::evtedor.battle.State.instance.eventHandler.UnitRetreat(this.unit.id);
			}
			return null;
		}
		
	}
	/// <summary>
	/// Scan callback over State.instance.objects that keeps the four living buildings nearest the
	/// squad leader in closest and closestRangeSq, sorted by squared distance.
	/// </summary>
	public class Squad_getTargets_301__Fun : global::haxe.lang.Function {
		
		public Squad_getTargets_301__Fun(int[] worstClosestRangeSq, int[] found, int[] closestRangeSq, global::evtedor.battle.entities.Entity[] closest, global::evtedor.battle.Squad _g) : base(1, 1) {
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		
		/// <summary>
		/// Slot 0 holds the current cut-off, which is the squared distance of the fourth-best
		/// entry; any candidate at or beyond it is rejected. Its starting value comes from the
		/// creator.
		/// </summary>
		public  int[] worstClosestRangeSq;
		
		/// <summary>
		/// found[0] counts every accepted candidate, including ones later pushed out of the top
		/// four, so it can exceed 4.
		/// </summary>
		public  int[] found;
		
		/// <summary>
		/// closestRangeSq and closest are parallel arrays indexed 0 to 3 and kept in ascending
		/// distance, so both need a length of at least 4.
		/// </summary>
		public  int[] closestRangeSq;
		
		public  global::evtedor.battle.entities.Entity[] closest;
		
		public  global::evtedor.battle.Squad _g;
		
		/// <summary>
		/// Returns the cut-off as it stands after index i is handled; a rejected candidate returns
		/// it unchanged.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((double) (__fn_float1)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn1))) ));
			global::evtedor.battle.entities.MapObject[] this2 = global::evtedor.battle.State.instance.objects;
			global::evtedor.battle.entities.Building building = this2[i] as global::evtedor.battle.entities.Building;
			// Objects that are not buildings, empty slots and destroyed buildings are skipped
			// without touching any state.
			if (( building == null )) {
				int this1 = this.worstClosestRangeSq[0];
				return ((double) (this1) );
			}
			if ((building.health <= 0)) {
				int this3 = this.worstClosestRangeSq[0];
				return ((double) (this3) );
			}
			int dx = 0;
			// Distances are measured from _g.leader, so the squad must have a leader when this
			// runs.
			int x = (this._g.leader.posX - building.posX);
			dx = (x * x);
			int dy = 0;
			int x1 = (this._g.leader.posY - building.posY);
			dy = (x1 * x1);
			int distSq = (dx + dy);
			int i1 = 3;
			// Only a strictly smaller distance gets in, so a building exactly at the cut-off does
			// not displace the current fourth entry.
			if ((distSq >= this.worstClosestRangeSq[0])) {
				int this4 = this.worstClosestRangeSq[0];
				return ((double) (this4) );
			}
			this.found[0]++;
			// Insertion step: entries farther than distSq shift down one slot, and whatever was in
			// slot 3 drops out. With closestRangeSq [10, 40, 90, 200] and distSq 50, the loop
			// moves 90 into slot 3, stops at 40 and writes 50 into slot 2, giving [10, 40, 50,
			// 90].
			while ((( ( ( i1 != 0 ) && ( distSq < this.closestRangeSq[( i1 - 1 )] ) ) ))) {
				this.closestRangeSq[i1] = this.closestRangeSq[( i1 - 1 )];
				this.closest[i1] = this.closest[( i1 - 1 )];
				--i1;
			}
			this.closestRangeSq[i1] = distSq;
			this.closest[i1] = ((global::evtedor.battle.entities.Entity) (building) );
			// The cut-off tightens to the new fourth entry, 90 in the example above. Until four
			// candidates have been accepted, slot 3 still holds the creator's starting value.
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			int this5 = this.worstClosestRangeSq[0];
			return ((double) (this5) );
		}
		
	}
	/// <summary>
	/// Same top-four nearest search as Squad_getTargets_301, but it ranks living defender units
	/// from State.instance.defenders by squared distance from the leader.
	/// </summary>
	public class Squad_getTargets_325__Fun : global::haxe.lang.Function {
		
		public Squad_getTargets_325__Fun(int[] worstClosestRangeSq, int[] found, int[] closestRangeSq, global::evtedor.battle.entities.Entity[] closest, global::evtedor.battle.Squad _g) : base(1, 1) {
			this.worstClosestRangeSq = worstClosestRangeSq;
			this.found = found;
			this.closestRangeSq = closestRangeSq;
			this.closest = closest;
			this._g = _g;
		}
		
		
		public  int[] worstClosestRangeSq;
		
		public  int[] found;
		
		public  int[] closestRangeSq;
		
		public  global::evtedor.battle.entities.Entity[] closest;
		
		public  global::evtedor.battle.Squad _g;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((double) (__fn_float1)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn1))) ));
			// Defenders are read directly as Units, so the only skips are a null slot and zero or
			// negative health.
			global::evtedor.battle.entities.Unit u = global::evtedor.battle.State.instance.defenders[i];
			if (( u == null )) {
				int this1 = this.worstClosestRangeSq[0];
				return ((double) (this1) );
			}
			if ((u.health <= 0)) {
				int this2 = this.worstClosestRangeSq[0];
				return ((double) (this2) );
			}
			int dx = 0;
			int x = (this._g.leader.posX - u.posX);
			dx = (x * x);
			int dy = 0;
			int x1 = (this._g.leader.posY - u.posY);
			dy = (x1 * x1);
			int distSq = (dx + dy);
			int i1 = 3;
			if ((distSq >= this.worstClosestRangeSq[0])) {
				int this3 = this.worstClosestRangeSq[0];
				return ((double) (this3) );
			}
			this.found[0]++;
			// Only entries strictly farther are shifted, so when two distances are equal the unit
			// already in place stays ahead of the newcomer.
			while ((( ( ( i1 != 0 ) && ( distSq < this.closestRangeSq[( i1 - 1 )] ) ) ))) {
				this.closestRangeSq[i1] = this.closestRangeSq[( i1 - 1 )];
				this.closest[i1] = this.closest[( i1 - 1 )];
				--i1;
			}
			this.closestRangeSq[i1] = distSq;
			this.closest[i1] = ((global::evtedor.battle.entities.Entity) (u) );
			this.worstClosestRangeSq[0] = this.closestRangeSq[3];
			int this4 = this.worstClosestRangeSq[0];
			return ((double) (this4) );
		}
		
	}
	/// <summary>
	/// Deferred step that fixes the battle result. It records the end time and victory flag,
	/// per-squad losses and per-building damage, then notifies the event handler.
	/// </summary>
	public class State_endBattle_459__Fun : global::haxe.lang.Function {
		
		public State_endBattle_459__Fun(bool victory, global::evtedor.battle.State _g) : base(0, 0) {
			this.victory = victory;
			this._g = _g;
		}
		
		
		public  bool victory;
		
		public  global::evtedor.battle.State _g;
		
		public override object __hx_invoke0_o() {
			// Clears endTimeout to -1 as the first step, before the result object is replaced.
			this._g.endTimeout = -1;
			// A new ProcessResult replaces any earlier one, so if this runs twice only the second
			// result remains.
			this._g.result = new global::evtedor.battle.ProcessResult();
			this._g.result.end = this._g.time;
			this._g.result.victory = this.victory;
			this._g.result.losses = new global::haxe.ds.IntMap<object>();
			int index = 0;
			global::haxe.root.Array<global::evtedor.battle.Squad> squads = this._g.squads;
			// Losses are keyed by squad extId; if two squads share an extId, the later one in
			// squads overwrites the earlier entry.
			while ((index < squads.length)) {
				global::evtedor.battle.Squad squad = ((global::evtedor.battle.Squad) (squads.__get(index)) );
				index = (index + 1);
				global::evtedor.battle.SquadLosses value = new global::evtedor.battle.SquadLosses();
				this._g.result.losses.set(squad.extId, value);
				global::evtedor.battle.SquadLosses losses = value;
				// heroDiedAt and deadUnitsCount are copied as they stand at this moment.
				losses.hero = squad.heroDiedAt;
				losses.units = squad.deadUnitsCount;
			}
			this._g.result.damage = new global::haxe.ds.IntMap<object>();
			int _g2 = 0;
			global::evtedor.battle.entities.MapObject[] _g3 = this._g.objects;
			// Only Building objects below their stats.health get an entry, valued at the missing
			// health: stats.health 500 and health 320 record 180. Undamaged buildings, other
			// object kinds and null slots, which fail the `as` test, are left out.
			while ((_g2 < ((global::System.Array) (_g3) ).Length)) {
				global::evtedor.battle.entities.MapObject mapObject = _g3[_g2];
				_g2 = (_g2 + 1);
				global::evtedor.battle.entities.Building building = mapObject as global::evtedor.battle.entities.Building;
				if ((( building != null ) && ( building.health < building.stats.health ))) {
					this._g.result.damage.set(building.extId, ((object) ((building.stats.health - building.health)) ));
				}
			}
			// BattleEnd is raised only after result has been fully filled in.
			if (( this._g.eventHandler != null )) {
				this._g.eventHandler.BattleEnd();
			}
			return null;
		}
		
	}
}


namespace evtedor.battle.entities {
	/// <summary>
	/// Scan callback that collects living attackers lying strictly inside effectRangeSq of hitPos
	/// into the captured units array.
	/// </summary>
	public class AcidGun_castEffect_17__Fun : global::haxe.lang.Function {
		
		public AcidGun_castEffect_17__Fun(global::haxe.root.Array units, global::evtedor.battle.Vec2 hitPos, int effectRangeSq) : base(1, 1) {
			this.units = units;
			this.hitPos = hitPos;
			this.effectRangeSq = effectRangeSq;
		}
		
		
		public  global::haxe.root.Array units;
		
		public  global::evtedor.battle.Vec2 hitPos;
		
		public  int effectRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((double) (__fn_float1)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn1))) ));
			// attackers[i] is used without a null test, so the index must refer to a stored unit.
			global::evtedor.battle.entities.Unit u = global::evtedor.battle.State.instance.attackers[i];
			if ((u.health > 0)) {
				int dx = 0;
				int x = (u.posX - this.hitPos.x);
				dx = (x * x);
				int dy = 0;
				int x1 = (u.posY - this.hitPos.y);
				dy = (x1 * x1);
				int distSq = (dx + dy);
				// The comparison is strict: with effectRangeSq 100, a unit at offset (6, 8),
				// squared distance 100, is left out, while one at 99 is collected.
				if ((distSq < this.effectRangeSq)) {
					this.units.push(((global::evtedor.battle.entities.Unit) (u) ));
				}
			}
			// The range is returned whether or not the unit was added; unlike the other scans
			// here, this one never returns -1.0.
			int this1 = this.effectRangeSq;
			return ((double) (this1) );
		}
		
	}
	/// <summary>
	/// Applies acid of strength dot to each collected unit that is still alive when this runs.
	/// Units that died after being collected are skipped.
	/// </summary>
	public class AcidGun_castEffect_30__Fun : global::haxe.lang.Function {
		
		public AcidGun_castEffect_30__Fun(global::haxe.root.Array units, int dot) : base(0, 0) {
			this.units = units;
			this.dot = dot;
		}
		
		
		public  global::haxe.root.Array units;
		
		public  int dot;
		
		public override object __hx_invoke0_o() {
			int index = 0;
			global::haxe.root.Array hitUnits = this.units;
			while ((index < hitUnits.length)) {
				global::evtedor.battle.entities.Unit u = ((global::evtedor.battle.entities.Unit) (hitUnits.__get(index)) );
				index = (index + 1);
				if ((u.health > 0)) {
					u.acid(this.dot, ((object) (false) ));
				}
			}
			return null;
		}
		
	}
	/// <summary>
	/// Applies burn to the captured target, calling the Building or the Unit method according to
	/// the target's runtime type.
	/// </summary>
	public class FlameThrower_exitAttack_28__Fun : global::haxe.lang.Function {
		
		public FlameThrower_exitAttack_28__Fun(global::evtedor.battle.entities.Entity tgt) : base(0, 0) {
			this.tgt = tgt;
		}
		
		
		public  global::evtedor.battle.entities.Entity tgt;
		
		public override object __hx_invoke0_o() {
			// The `as` test lets a Building through and sends anything else to the Unit cast,
			// which throws InvalidCastException for a target that is not a Unit. A null tgt fails
			// the `as` test, casts to a null Unit and throws NullReferenceException at burn.
			global::evtedor.battle.entities.Building building = this.tgt as global::evtedor.battle.entities.Building;
			if (( building != null )) {
				building.burn(((object) (false) ));
			}
			else {
				global::evtedor.battle.entities.Unit unit = ((global::evtedor.battle.entities.Unit) (this.tgt) );
				unit.burn(((object) (false) ));
			}
			return null;
		}
		
	}
	/// <summary>
	/// Comparison function over two buildings by squared distance from (posX, posY). It returns the
	/// distance of b minus the distance of a.
	/// </summary>
	public class HQ_finishBattle_66__Fun : global::haxe.lang.Function {
		
		public HQ_finishBattle_66__Fun(int posY, int posX) : base(2, 1) {
			this.posY = posY;
			this.posX = posX;
		}
		
		
		public  int posY;
		
		public  int posX;
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			// The arguments are unpacked second-first: b is the second argument and a is the
			// first.
			global::evtedor.battle.entities.Building b = ((global::evtedor.battle.entities.Building) (global::haxe.lang.Runtime.undefined == __fn_dyn2 ? ((object) (__fn_float2)) : ((object) (((global::evtedor.battle.entities.Building) (__fn_dyn2)))) ));
			global::evtedor.battle.entities.Building a = ((global::evtedor.battle.entities.Building) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1)) : ((object) (((global::evtedor.battle.entities.Building) (__fn_dyn1)))) ));
			int dx = 0;
			int x = (this.posX - b.posX);
			dx = (x * x);
			int dy = 0;
			int x1 = (this.posY - b.posY);
			dy = (x1 * x1);
			int dxb = 0;
			int x2 = (this.posX - a.posX);
			dxb = (x2 * x2);
			int dyb = 0;
			int x3 = (this.posY - a.posY);
			dyb = (x3 * x3);
			// A negative result means a is farther. With the centre at (0, 0), a at (3, 4) and b
			// at (1, 1), the result is 2 - 25 = -23. Under the usual sort convention, where a
			// negative result puts a first, this orders buildings farthest first.
			return ((double) ((((( dx + dy )) - (( dxb + dyb )))) ));
		}
		
	}
	/// <summary>
	/// Destroys buildings one at a time, taking the last element of buildings on each run. It
	/// reschedules itself through destroyNext[0] at 100-unit steps until the array is empty.
	/// </summary>
	public class HQ_finishBattle_70__Fun : global::haxe.lang.Function {
		
		public HQ_finishBattle_70__Fun(global::haxe.lang.Function[] destroyNext, int[] destroyAt, global::haxe.root.Array buildings) : base(0, 0) {
			this.destroyNext = destroyNext;
			this.destroyAt = destroyAt;
			this.buildings = buildings;
		}
		
		
		public  global::haxe.lang.Function[] destroyNext;
		
		/// <summary>
		/// destroyAt[0] is an absolute time that grows by 100 for each scheduled step, independent
		/// of State.instance.time: starting at 5000, the next steps are queued at 5100, 5200 and so
		/// on.
		/// </summary>
		public  int[] destroyAt;
		
		public  global::haxe.root.Array buildings;
		
		public override object __hx_invoke0_o() {
			// buildings must be non-empty when this runs; each run removes exactly one entry.
			global::evtedor.battle.entities.Building building = ((global::evtedor.battle.entities.Building) (this.buildings.pop()) );
			// Passes the negated current health, for example -250 for a building at 250.
			building.changeHealth(-building.health, 0);
			// No timeout is queued after the last building, and that ends the chain.
			if ((this.buildings.length > 0)) {
				global::evtedor.battle.State this1 = global::evtedor.battle.State.instance;
				int _hx_tmp = this1.nextTimeoutId++;
				int this2 = this.destroyAt[0];
				int time = ((int) ((this2 + 100)) );
				this.destroyAt[0] = time;
				if (( this1.timeoutCount >= ((global::System.Array) (this1.timeout) ).Length )) {
					this1.timeout = global::evtedor.battle.State.doubleVector_evtedor_battle_TimeoutEvent(this1.timeout);
				}
				int i = this1.timeoutCount++;
				global::evtedor.battle.TimeoutEvent this3 = new global::evtedor.battle.TimeoutEvent(time, this.destroyNext[0], _hx_tmp);
				this1.timeout[i] = this3;
			}
			return null;
		}
		
	}
	/// <summary>
	/// Scan callback that picks a living attacker within damageRangeSq of the hit point and stores
	/// it in unitHit[0], returning -1.0. Otherwise it returns damageRangeSq.
	/// </summary>
	public class MachineGun_makeShot_19__Fun : global::haxe.lang.Function {
		
		public MachineGun_makeShot_19__Fun(global::evtedor.battle.entities.Unit[] unitHit, int hitPos_y, int hitPos_x, int damageRangeSq) : base(1, 1) {
			this.unitHit = unitHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damageRangeSq = damageRangeSq;
		}
		
		
		public  global::evtedor.battle.entities.Unit[] unitHit;
		
		public  int hitPos_y;
		
		public  int hitPos_x;
		
		public  int damageRangeSq;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			int i = ((int) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((double) (__fn_float1)) : ((double) (global::haxe.lang.Runtime.toInt(__fn_dyn1))) ));
			global::evtedor.battle.entities.Unit u = global::evtedor.battle.State.instance.attackers[i];
			if ((u.health <= 0)) {
				int this1 = this.damageRangeSq;
				return ((double) (this1) );
			}
			int dx = 0;
			int x = (this.hitPos_x - u.posX);
			dx = (x * x);
			int dy = 0;
			int x1 = (this.hitPos_y - u.posY);
			dy = (x1 * x1);
			int distSq = (dx + dy);
			// The test is inclusive, unlike the acid range check: with damageRangeSq 25, a unit at
			// offset (3, 4) is hit.
			if ((distSq <= this.damageRangeSq)) {
				this.unitHit[0] = u;
				return -1.0;
			}
			int this2 = this.damageRangeSq;
			return ((double) (this2) );
		}
		
	}
	/// <summary>
	/// Resolves a machine gun shot. A unit found by the scan takes damage and is reported as hit;
	/// otherwise the shot is reported as a miss at the hit point.
	/// </summary>
	public class MachineGun_makeShot_40__Fun : global::haxe.lang.Function {
		
		public MachineGun_makeShot_40__Fun(global::evtedor.battle.entities.Unit[] unitHit, int hitPos_y, int hitPos_x, int damage, global::evtedor.battle.entities.MachineGun _g) : base(0, 0) {
			this.unitHit = unitHit;
			this.hitPos_y = hitPos_y;
			this.hitPos_x = hitPos_x;
			this.damage = damage;
			this._g = _g;
		}
		
		
		public  global::evtedor.battle.entities.Unit[] unitHit;
		
		public  int hitPos_y;
		
		public  int hitPos_x;
		
		public  int damage;
		
		public  global::evtedor.battle.entities.MachineGun _g;
		
		public override object __hx_invoke0_o() {
			// unitHit[0] is read when this runs, so it holds whatever the scan stored, and null
			// means a miss.
			if (( this.unitHit[0] != null )) {
				this.unitHit[0].changeHealth(-this.damage);
				if (( global::evtedor.battle.State.instance.eventHandler != null )) {
					double health = ((double) (this.unitHit[0].health) );
					double this1 = ((double) (this.unitHit[0].stats.health) );
					// The reported value is the health ratio after damage: health 30 of
					// stats.health 120 gives 0.25. Both operands are doubles so the division is
					// not truncated.
					global::evtedor.battle.State.instance.eventHandler.UnitHit(this.unitHit[0].id, ((double) ((health / this1)) ));
				}
			}
			else if (( global::evtedor.battle.State.instance.eventHandler != null )) {
				// The miss point is the hit position divided by 8 in floating point, so hitPos_x
				// 20 gives 2.5. It is reported together with the gun's id.
				double x;
				{
					double this2 = ((double) (this.hitPos_x) );
					double i = ((double) (8) );
					x = ((double) ((this2 / i)) );
				}
				double y;
				{
					double this3 = ((double) (this.hitPos_y) );
					double i1 = ((double) (8) );
					y = ((double) ((this3 / i1)) );
				}
				global::evtedor.battle.Vec2f pt = new global::evtedor.battle.Vec2f(((object) (x)), ((object) (y)));
				global::evtedor.battle.State.instance.eventHandler.ObjectMiss(this._g.id, pt);
			}
			return null;
		}
		
	}
}
