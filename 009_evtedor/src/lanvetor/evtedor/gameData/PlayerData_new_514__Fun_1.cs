using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun_1 : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun_1() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The float slot is used only when the dynamic slot holds undefined.
			object __temp_v271 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1)) );
			// Delegate already yields a double, so nothing is widened on return.
			return this.Delegate(__temp_v271);
		}
		
		
		public   double Delegate(object v27) {
			return global::haxe.lang.Runtime.toDouble(v27);
		}
		
		
		public static PlayerData_new_514__Fun_1 __hx_current;
	}
}
