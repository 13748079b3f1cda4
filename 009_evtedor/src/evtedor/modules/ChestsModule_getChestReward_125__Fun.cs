/*
 * Function object returning a drop-rate entry's weight field, truncated to a whole number.
 */
using haxe.lang;

namespace evtedor.modules {
	public class ChestsModule_getChestReward_125__Fun : Function {
		
		public static ChestsModule_getChestReward_125__Fun __hx_current;
		
		public ChestsModule_getChestReward_125__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object currentDropRate = ((object) (__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			// The int casts drop any fraction, so a weight of 2.9 yields 2.
			return ((int) (((int) (Runtime.getField_f(currentDropRate, "weight", 27685240, true)) )) );
		}
		
		
	}
}
