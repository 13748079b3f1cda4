/*
 * Same shape: invoke picks the populated argument slot and Delegate converts it with
 * Runtime.toInt.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class ResGenerator_new_514__Fun : global::haxe.lang.Function {
		public    ResGenerator_new_514__Fun() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object __temp_v28 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			return this.Delegate(__temp_v28);
		}
		
		
		/// <summary>
		/// Delegate can be called directly with an already boxed value, which skips the slot
		/// selection.
		/// </summary>
		public   int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
		public static ResGenerator_new_514__Fun __hx_current;
	}
}
