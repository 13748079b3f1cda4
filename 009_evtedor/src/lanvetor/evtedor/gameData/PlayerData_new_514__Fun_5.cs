/*
 * Converts a single argument to int: invoke selects the float or dynamic slot and Delegate does
 * the conversion.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun_5 : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun_5() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object __temp_v251 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			// The int from Delegate is implicitly widened to the double return type.
			return this.Delegate(__temp_v251);
		}
		
		
		public   int Delegate(object v25) {
			return global::haxe.lang.Runtime.toInt(v25);
		}
		
		
		public static PlayerData_new_514__Fun_5 __hx_current;
	}
}
