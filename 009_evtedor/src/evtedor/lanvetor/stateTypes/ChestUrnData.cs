/*
 * Two one-argument function objects with the same behaviour: each reads its argument from the
 * dynamic slot, or from the float slot when the dynamic one holds Runtime.undefined, and returns
 * the Runtime.toInt result of it.
 */
using System;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	public class ChestUrnData_Dispatch_521__Fun : global::haxe.lang.Function {
		
		public static ChestUrnData_Dispatch_521__Fun __hx_current;
		
		public ChestUrnData_Dispatch_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
	
	
	public class ChestUrnData_new_521__Fun : global::haxe.lang.Function {
		
		public static ChestUrnData_new_521__Fun __hx_current;
		
		public ChestUrnData_new_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// A dynamic argument other than the undefined sentinel is used as is, and any number
			// also passed in the float slot is ignored.
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
}
