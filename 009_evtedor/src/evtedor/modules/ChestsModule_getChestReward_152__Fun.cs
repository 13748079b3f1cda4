/*
 * Weight function for a weighted draw over a reward table: given a key, it reads
 * value1[key].weight and returns it as an int. A key that arrives as a float is turned into a
 * string first, so numeric keys still find their entry.
 */
using global::haxe.root;

namespace evtedor.modules {
	/// <summary>
	/// Same weight lookup as ChestsModule_getChestReward_131__Fun, for the second reward table.
	/// </summary>
	public class ChestsModule_getChestReward_152__Fun : global::haxe.lang.Function {
		
		public ChestsModule_getChestReward_152__Fun(object value1) : base(1, 1) {
			this.value1 = value1;
		}
		
		public object value1;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			string value1 = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return ((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.value1, value1), "weight", 27685240, true)) );
		}
		
	}
	
	
}
