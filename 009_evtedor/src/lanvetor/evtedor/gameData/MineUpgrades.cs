/*
 * Four function objects with the same shape, each converting one argument to int through
 * haxe.lang.Runtime.toInt. A caller invokes __hx_invoke1_f, which takes the argument from the
 * object slot unless that slot holds Runtime.undefined, in which case the double slot is boxed
 * instead. Delegate then converts the value, and the int comes back widened to double.
 */
using System;
using haxe.lang;
using haxe.ds;
namespace lanvetor.evtedor.gameData {
	public class MineUpgrades_Dispatch_514__Fun_1 : haxe.lang.Function {
		public MineUpgrades_Dispatch_514__Fun_1() : base(1, 1) { }
		public static MineUpgrades_Dispatch_514__Fun_1 __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// An object argument wins over the double slot even when the double is nonzero; the
			// number is used only when the object slot is undefined.
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		public int Delegate(object v) {
			return haxe.lang.Runtime.toInt(v);
		}
	}
	public class MineUpgrades_Dispatch_514__Fun : haxe.lang.Function {
		public MineUpgrades_Dispatch_514__Fun() : base(1, 1) { }
		public static MineUpgrades_Dispatch_514__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		public int Delegate(object v1) {
			return haxe.lang.Runtime.toInt(v1);
		}
	}
	public class MineUpgrades_new_514__Fun_1 : haxe.lang.Function {
		public MineUpgrades_new_514__Fun_1() : base(1, 1) { }
		public static MineUpgrades_new_514__Fun_1 __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		/// <summary>
		/// The conversion is the same as in the other Delegate methods here; an int result such as
		/// 3 leaves __hx_invoke1_f as 3.0.
		/// </summary>
		public int Delegate(object v) {
			return haxe.lang.Runtime.toInt(v);
		}
	}
	public class MineUpgrades_new_514__Fun : haxe.lang.Function {
		public MineUpgrades_new_514__Fun() : base(1, 1) { }
		public static MineUpgrades_new_514__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object a = __fn_dyn1 == haxe.lang.Runtime.undefined ? (object) (__fn_float1) : __fn_dyn1;
			return Delegate(@a);
		}
		public int Delegate(object v1) {
			return haxe.lang.Runtime.toInt(v1);
		}
	}
}
