/*
 * One-argument function object that turns its input into an int and hands it back to callers as a
 * double.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// An undefined dynamic slot means the value came in the float slot, so that one is
			// boxed instead.
			object __temp_v281 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			return this.Delegate(__temp_v281);
		}
		
		
		public   int Delegate(object v28) {
			return global::haxe.lang.Runtime.toInt(v28);
		}
		
		
		public static PlayerData_new_514__Fun __hx_current;
	}
}
