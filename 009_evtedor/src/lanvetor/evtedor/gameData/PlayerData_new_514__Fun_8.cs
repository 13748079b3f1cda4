/*
 * Parses its single argument as an integer: the value is turned into a string, read by
 * Std.parseInt, and the parsed result is converted to int.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class PlayerData_new_514__Fun_8 : global::haxe.lang.Function {
		public    PlayerData_new_514__Fun_8() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Both slots go through Runtime.toString, so Delegate gets a string whether the caller
			// passed a float or an object.
			string __temp_k244 = ( (( global::haxe.lang.Runtime.undefined == ((object) (__fn_dyn1) ) )) ? ( global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) ) : ( global::haxe.lang.Runtime.toString(__fn_dyn1) ) );
			return this.Delegate(__temp_k244);
		}
		
		
		public   int Delegate(string k24) {
			// The parseInt result goes through Runtime.toInt to become a plain int.
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k24));
		}
		
		
		public static PlayerData_new_514__Fun_8 __hx_current;
	}
}
