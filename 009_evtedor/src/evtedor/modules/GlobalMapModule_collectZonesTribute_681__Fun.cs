/*
 * A two-argument comparator that returns a - b truncated toward zero as a double. Example: 5.7 and
 * 2.1 give 3, while a difference smaller than 1, such as 2.5 and 2.1, gives 0.
 */
using haxe.lang;
namespace evtedor.modules{
	public class GlobalMapModule_collectZonesTribute_681__Fun : global::haxe.lang.Function {
		
		public static evtedor.modules.GlobalMapModule_collectZonesTribute_681__Fun __hx_current;
		
		public    GlobalMapModule_collectZonesTribute_681__Fun() : base(2, 1) {
		}
		
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			double b = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (( double )(__fn_float2) ) : global::haxe.lang.Runtime.toDouble(__fn_dyn2) );
			double a = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (( double )(__fn_float1) ) : global::haxe.lang.Runtime.toDouble(__fn_dyn1) );
			return ((double) (((int) (a - b) )) );
		}
		
	}
}
