/*
 * Four function objects that take one argument and yield an int. The two _0 classes read the
 * argument as a string and parse it with Std.parseInt, while the other two convert the value
 * directly with Runtime.toInt. Each __hx_invoke1_f takes the double when the dynamic argument is
 * Runtime.undefined, otherwise the object, and calls Delegate.
 */
using haxe.lang;
using System;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class BattleResult_Dispatch_514__Fun_0 : Function {
		
		
		public static BattleResult_Dispatch_514__Fun_0 __hx_current;
		public BattleResult_Dispatch_514__Fun_0() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// A numeric argument is turned into text first, so a float goes through a string
			// before Delegate parses it back; on the dynamic path, whatever object arrived is
			// stringified.
			string argument = __fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1);
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// Std.parseInt returns a nullable int, so Runtime.toInt is needed to produce a plain int;
		/// for "12" the result is 12, widened to 12.0 by __hx_invoke1_f.
		/// </summary>
		public  int Delegate(string k){
			return Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResult_Dispatch_514__Fun : Function {
		
		
		public static BattleResult_Dispatch_514__Fun __hx_current;
		public BattleResult_Dispatch_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// Unlike the _0 variant, nothing is parsed here; the boxed value goes straight to
		/// Runtime.toInt.
		/// </summary>
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResult_new_514__Fun_0 : Function {
		
		
		public static BattleResult_new_514__Fun_0 __hx_current;
		public BattleResult_new_514__Fun_0() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string argument = __fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1);
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(string k){
			return Runtime.toInt(global::haxe.root.Std.parseInt(k));
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleResult_new_514__Fun : Function {
		
		
		public static BattleResult_new_514__Fun __hx_current;
		public BattleResult_new_514__Fun() : base(1, 1) {
			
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
