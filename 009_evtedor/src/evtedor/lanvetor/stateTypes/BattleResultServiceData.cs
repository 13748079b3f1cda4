/*
 * Four one-argument function objects that turn a value into an int, in two pairs. The _0 variants
 * read the argument as text and parse it with Std.parseInt, while the others convert the value
 * directly with Runtime.toInt. Each entry point __hx_invoke1_f takes the argument from either its
 * dynamic or its float slot and forwards it to Delegate, whose int result is widened to the double
 * return type.
 */
using System;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	public class BattleResultServiceData_Dispatch_521__Fun_0 : global::haxe.lang.Function {
		
		public static BattleResultServiceData_Dispatch_521__Fun_0 __hx_current;
		
		public BattleResultServiceData_Dispatch_521__Fun_0() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the dynamic slot holds the Runtime.undefined sentinel, the argument arrived in
			// the float slot, so the boxed double is turned into text instead. For example, a
			// dynamic "42" parses to 42 and is returned as 42.0.
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			return Delegate(k);
		}
		
		
		public int Delegate(string k) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
		
	}
	
	
	public class BattleResultServiceData_Dispatch_521__Fun : global::haxe.lang.Function {
		
		public static BattleResultServiceData_Dispatch_521__Fun __hx_current;
		
		public BattleResultServiceData_Dispatch_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The slot is chosen the same way as in the parsing variant, but the value stays an
			// object and is never turned into text before the int conversion.
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
	
	
	public class BattleResultServiceData_new_521__Fun_0 : global::haxe.lang.Function {
		
		public static BattleResultServiceData_new_521__Fun_0 __hx_current;
		
		public BattleResultServiceData_new_521__Fun_0() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? global::haxe.lang.Runtime.toString(((object) (__fn_float1) )) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			return Delegate(k);
		}
		
		
		public int Delegate(string k) {
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
		
	}
	
	
	public class BattleResultServiceData_new_521__Fun : global::haxe.lang.Function {
		
		public static BattleResultServiceData_new_521__Fun __hx_current;
		
		public BattleResultServiceData_new_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
}
