/*
 * Gives the weight of one chest reward entry: the key names a field of the captured value, and
 * that entry's weight field is read.
 */
using global::haxe.root;

namespace evtedor.modules {
	public class ChestsModule_getChestReward_131__Fun : global::haxe.lang.Function {
		
		public ChestsModule_getChestReward_131__Fun(object value) : base(1, 1) {
			this.value = value;
		}
		
		public object value;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string value = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			// The weight is truncated to an integer before it is returned as a double, so 2.7
			// becomes 2.
			return ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.value, value), "weight", 27685240, true)) );
		}
		
	}
	
	
}
