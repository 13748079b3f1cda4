/*
 * Six function objects, each taking one argument and turning it into an int with Runtime.toInt,
 * for places that expect a haxe.lang.Function. A caller enters through __hx_invoke1_f, which
 * chooses between the unboxed double and the dynamic object the runtime supplies and passes that
 * value to Delegate. The Dispatch and new variants have identical bodies and share no state with
 * each other.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.gameData {
	public class BattleReport_Dispatch_514__Fun_3 : Function {
		
		
		public static BattleReport_Dispatch_514__Fun_3 __hx_current;
		public BattleReport_Dispatch_514__Fun_3() : base(1, 1) {
			
		}
		
		
		/// <summary>
		/// A numeric argument arrives in __fn_float1 with __fn_dyn1 set to Runtime.undefined, and
		/// any other argument arrives in __fn_dyn1. For example, (7.0, undefined) boxes 7.0,
		/// Delegate returns 7, and that int comes back widened to 7.0.
		/// </summary>
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The test is against Runtime.undefined, not null, so a real null in __fn_dyn1 still
			// reaches Delegate rather than being replaced by the float.
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// Can be called directly with an object and returns an int, without the widening to double
		/// that __hx_invoke1_f applies.
		/// </summary>
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleReport_Dispatch_514__Fun_1 : Function {
		
		
		public static BattleReport_Dispatch_514__Fun_1 __hx_current;
		public BattleReport_Dispatch_514__Fun_1() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Same argument choice as the other variants: the float is used only when the dynamic
			// slot holds the undefined marker.
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v1){
			return Runtime.toInt(v1);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleReport_Dispatch_514__Fun : Function {
		
		
		public static BattleReport_Dispatch_514__Fun __hx_current;
		public BattleReport_Dispatch_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// Whatever is chosen here goes to Delegate unchanged; all conversion happens inside
			// Runtime.toInt.
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v2){
			return Runtime.toInt(v2);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleReport_new_514__Fun_3 : Function {
		
		
		public static BattleReport_new_514__Fun_3 __hx_current;
		public BattleReport_new_514__Fun_3() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The int from Delegate is widened to double on return, so callers of this entry point
			// read the result as a double.
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleReport_new_514__Fun_1 : Function {
		
		
		public static BattleReport_new_514__Fun_1 __hx_current;
		public BattleReport_new_514__Fun_1() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// Same conversion as the Dispatch variants; the value's runtime type decides how
		/// Runtime.toInt handles it.
		/// </summary>
		public  int Delegate(object v1){
			return Runtime.toInt(v1);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleReport_new_514__Fun : Function {
		
		
		public static BattleReport_new_514__Fun __hx_current;
		public BattleReport_new_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v2){
			return Runtime.toInt(v2);
		}
		
	}
}
