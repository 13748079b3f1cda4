/*
 * Nine single-argument function objects, each turning one dynamic argument into a number for the
 * Haxe runtime's float call path. Every __hx_invoke1_f first picks its input: the boxed float
 * argument when the dynamic slot holds Runtime.undefined, and otherwise the dynamic value. Fun_32
 * and Fun_4 convert that input to a string and parse it as an integer, Fun_29 converts it to a
 * double, and the other six convert it to an int. The result is then widened to double. Each
 * Delegate applies the same conversion to an argument that is already typed.
 */
#pragma warning disable 109

namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_32 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_32 __hx_current;
		
		/// <summary>
		/// Passes 1, 1 to the base Function constructor; the override below handles exactly one
		/// argument.
		/// </summary>
		public PlayerData_Dispatch_521__Fun_32() : base(1, 1) {
		}
		
		
		/// <summary>
		/// A numeric argument arrives either in __fn_float1, with __fn_dyn1 set to
		/// Runtime.undefined, or as an object in __fn_dyn1, and the ternary reads whichever slot is
		/// in use. Example: __fn_dyn1 = "42" gives k2 = "42", Std.parseInt yields 42, and 42.0 is
		/// returned.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k2 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			// Std.parseInt returns a nullable int, so Runtime.toInt converts the boxed result to a
			// plain int before it is widened to the double this entry point must return.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2))) )) );
		}
		
		
		/// <summary>
		/// Typed form of the invoke path: it takes the string directly, so there is no undefined
		/// check and no widening to double.
		/// </summary>
		public int Delegate(string k2) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k2));
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_29 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_29 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_29() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Unlike the int-converting classes, this one goes straight to double, so a fractional
			// input such as 2.5 is returned as 2.5.
			object v3 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			return ((double) (global::haxe.lang.Runtime.toDouble(v3)) );
		}
		
		
		public double Delegate(object v3) {
			return global::haxe.lang.Runtime.toDouble(v3);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_25 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_25 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_25() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v5 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Runtime.toInt narrows the value to int, and the (int) cast on its result changes
			// nothing. The int is then widened back to double, so any fractional part is gone from
			// the returned value.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v5)) )) );
		}
		
		
		/// <summary>
		/// Returns the int directly and skips the round trip through double.
		/// </summary>
		public int Delegate(object v5) {
			return global::haxe.lang.Runtime.toInt(v5);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_21 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_21 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_21() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v7 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same conversion as Fun_25: the value passes through int before being widened, so a
			// fraction does not survive.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v7)) )) );
		}
		
		
		public int Delegate(object v7) {
			return global::haxe.lang.Runtime.toInt(v7);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_19 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_19 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_19() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v8 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same int-then-double conversion as Fun_25 and Fun_21.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v8)) )) );
		}
		
		
		public int Delegate(object v8) {
			return global::haxe.lang.Runtime.toInt(v8);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_9 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_9 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_9() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v13 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same int-then-double conversion; the undefined check decides whether the float slot
			// or the object slot is converted.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v13)) )) );
		}
		
		
		public int Delegate(object v13) {
			return global::haxe.lang.Runtime.toInt(v13);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_7 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_7 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_7() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v14 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same int-then-double conversion as the other int-returning classes.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v14)) )) );
		}
		
		
		public int Delegate(object v14) {
			return global::haxe.lang.Runtime.toInt(v14);
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_4 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_4 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_4() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Parses the string form of the input, as Fun_32 does; an object in __fn_dyn1 is
			// stringified first and then parsed.
			string k16 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1));
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k16))) )) );
		}
		
		
		public int Delegate(string k16) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k16));
		}
		
	}
}


namespace evtedor.lanvetor.stateTypes {
	public class PlayerData_Dispatch_521__Fun_1 : global::haxe.lang.Function {
		
		public static global::evtedor.lanvetor.stateTypes.PlayerData_Dispatch_521__Fun_1 __hx_current;
		
		public PlayerData_Dispatch_521__Fun_1() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v17 = (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1);
			// Same int-then-double conversion as Fun_25.
			return ((double) (((int) (global::haxe.lang.Runtime.toInt(v17)) )) );
		}
		
		
		public int Delegate(object v17) {
			return global::haxe.lang.Runtime.toInt(v17);
		}
		
	}
}
