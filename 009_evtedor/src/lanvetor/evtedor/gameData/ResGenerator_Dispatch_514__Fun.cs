/*
 * Function object of one parameter that maps its argument to an int via Runtime.toInt, reached
 * through the double-returning invoke path.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class ResGenerator_Dispatch_514__Fun : global::haxe.lang.Function {
		public    ResGenerator_Dispatch_514__Fun() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Takes the dynamic argument unless it is undefined, then boxes the float one.
			object __temp_v = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			return this.Delegate(__temp_v);
		}
		
		
		public   int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
		public static ResGenerator_Dispatch_514__Fun __hx_current;
	}
}
