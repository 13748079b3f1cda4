/*
 * Two-argument comparison for sorting records that carry state.startTime and itemId. Later start
 * times sort first, equal ones by larger itemId first, and the result is returned as a double.
 */
using elravan.clientapi;

namespace evtedor.services {
	
	public class BattleResultServiceHandler_updateHeroTombs_154__Fun : global::haxe.lang.Function
	{
		
		public static global::evtedor.services.BattleResultServiceHandler_updateHeroTombs_154__Fun __hx_current;
		
		public BattleResultServiceHandler_updateHeroTombs_154__Fun() : base(2, 1) {
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			object a = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			object b = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float2) )) : (__fn_dyn2) );
			// Example: b starting at 100 and a at 40 gives 60, which is positive, so b sorts ahead
			// of a. A difference such as 0.3 truncates to 0 and falls through to the itemId
			// tie-break.
			int de = ( (int) (( global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(b, "state", 67859985, true), "startTime", 99632527, true) - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(a, "state", 67859985, true), "startTime", 99632527, true) )) );
			if (( de == 0 )) {
				// Larger itemId first; equal ids give 0.
				de = ( (int)(global::haxe.lang.Runtime.getField_f(b, "itemId", 151629774, true)) - (int)(global::haxe.lang.Runtime.getField_f(a, "itemId", 151629774, true)) );
			}
			
			return ((double) (de) );
		}
		
		
	}
	
}
