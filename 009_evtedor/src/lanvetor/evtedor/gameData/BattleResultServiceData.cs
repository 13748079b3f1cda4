/*
 * Four function objects that each reduce one argument to an int. The two _0 classes stringify the
 * argument and parse it with Std.parseInt, while the other two pass it to Runtime.toInt as is. In
 * every class, __hx_invoke1_f picks the float argument only when the dynamic one is
 * Runtime.undefined, and returns Delegate's int as a double.
 */
using haxe.lang;
using System;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleResultServiceData_Dispatch_514__Fun_0 : Function {
		
		
		public static BattleResultServiceData_Dispatch_514__Fun_0 __hx_current;
		public BattleResultServiceData_Dispatch_514__Fun_0() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Both branches end in a string: Runtime.toString is applied to the double on the
			// numeric path and to the object otherwise.
			string argument = __fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1);
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(string k){
			// The parse and the toInt call happen in this order because parseInt yields a nullable
			// int; for "30" the result is 30.
			return Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResultServiceData_Dispatch_514__Fun : Function {
		
		
		public static BattleResultServiceData_Dispatch_514__Fun __hx_current;
		public BattleResultServiceData_Dispatch_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v){
			// No text step here, so a boxed 4.0 from the float path converts to 4 directly.
			return Runtime.toInt(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResultServiceData_new_514__Fun_0 : Function {
		
		
		public static BattleResultServiceData_new_514__Fun_0 __hx_current;
		public BattleResultServiceData_new_514__Fun_0() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string argument = __fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1);
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(string k){
			// Same parse as the Dispatch _0 class: "8" becomes 8, which __hx_invoke1_f returns as
			// 8.0.
			return Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResultServiceData_new_514__Fun : Function {
		
		
		public static BattleResultServiceData_new_514__Fun __hx_current;
		public BattleResultServiceData_new_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}
