/*
 * Function object with one parameter whose result is its argument converted by Runtime.toInt.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun_13 : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun_13() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Falls back to boxing the float argument when no dynamic value was passed.
			object __temp_v211 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			return this.Delegate(__temp_v211);
		}
		
		
		public   int Delegate(object v21) {
			return global::haxe.lang.Runtime.toInt(v21);
		}
		
		
		public static PlayerData_new_514__Fun_13 __hx_current;
	}
}
