/*
 * Two identical function objects that each turn one argument into an int via
 * haxe.lang.Runtime.toInt: __hx_invoke1_f chooses the argument and passes it to Delegate, and the
 * int result is returned as a double.
 */
using System;
namespace lanvetor.evtedor.gameData {
	public class MineMapCell_Dispatch_514__Fun : haxe.lang.Function {
		public MineMapCell_Dispatch_514__Fun() : base(1, 1) { }
		public static MineMapCell_Dispatch_514__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The double slot is used only when the object slot is undefined, so 3.0 with
			// undefined becomes a boxed 3.0 before conversion.
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		public int Delegate(object v) {
			return haxe.lang.Runtime.toInt(v);
		}
	}
	public class MineMapCell_new_514__Fun : haxe.lang.Function {
		public MineMapCell_new_514__Fun() : base(1, 1) { }
		public static MineMapCell_new_514__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		public int Delegate(object v) {
			return haxe.lang.Runtime.toInt(v);
		}
	}
}
