/*
 * A two-argument comparator returning a minus b as an int, so sorting with it puts smaller numbers
 * first.
 */
using System;

namespace evtedor.modules
{
	public class GlobalMapModule_collectZonesTribute_648__Fun : global::haxe.lang.Function
	{
		public static global::evtedor.modules.GlobalMapModule_collectZonesTribute_648__Fun __hx_current;
		
		public GlobalMapModule_collectZonesTribute_648__Fun() : base(2, 1){}
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			// Each argument comes unboxed in the float slot or boxed in the object slot.
			double b = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (__fn_float2) : (global::haxe.lang.Runtime.toDouble(__fn_dyn2)) );
			double a = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (__fn_float1) : (global::haxe.lang.Runtime.toDouble(__fn_dyn1)) );
			// Truncation makes gaps under 1 count as equal: 1.2 against 1.0 gives 0.
			return ((int) (( a - b )) );
		}
		
		
	}
	
	
}
