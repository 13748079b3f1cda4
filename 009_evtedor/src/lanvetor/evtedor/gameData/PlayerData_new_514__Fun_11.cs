/*
 * Same int conversion: the chosen argument slot goes to Delegate, and its int result is widened to
 * double.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun_11 : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun_11() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object __temp_v221 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			return this.Delegate(__temp_v221);
		}
		
		
		/// <summary>
		/// Runtime.toInt alone decides how non-integer inputs become ints.
		/// </summary>
		public   int Delegate(object v22) {
			return global::haxe.lang.Runtime.toInt(v22);
		}
		
		
		public static PlayerData_new_514__Fun_11 __hx_current;
	}
}
