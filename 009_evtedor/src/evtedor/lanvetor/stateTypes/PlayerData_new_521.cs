/*
 * Three single-argument function objects for the Haxe runtime's float call path. Each
 * __hx_invoke1_f reads the boxed float argument when the dynamic slot is Runtime.undefined, and
 * otherwise reads the dynamic value. Fun_32 parses the input's string form as an integer, Fun_29
 * converts it to double, and Fun_25 converts it to int; the result is returned as a double.
 */
#pragma warning disable 109

namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_new_521__Fun_32 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_32 __hx_current;
		
		public PlayerData_new_521__Fun_32() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = "7" gives k2 = "7", which parses to 7, and 7.0 is returned.
			string k2 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2))) )) );
		}
		
		
		public int Delegate(string k2) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2));
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_new_521__Fun_29 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_29 __hx_current;
		
		public PlayerData_new_521__Fun_29() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v3 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Converts straight to double, so a fraction in the input is kept.
			return ((double) (global::haxe.lang.Runtime.toDouble(v3)) );
		}
		
		
		public double Delegate(object v3) {
			return global::haxe.lang.Runtime.toDouble(v3);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_new_521__Fun_25 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_25 __hx_current;
		
		public PlayerData_new_521__Fun_25() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v5 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Narrows to int before widening back to double, so any fractional part is lost.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v5)) )) );
		}
		
		
		public int Delegate(object v5) {
			return global::haxe.lang.Runtime.toInt(v5);
		}
		
	}
}
