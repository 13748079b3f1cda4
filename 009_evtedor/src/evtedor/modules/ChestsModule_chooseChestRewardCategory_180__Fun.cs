/*
 * A one-argument function object that reads an element's "weight" field and returns it truncated
 * to a whole number.
 */
namespace evtedor.modules {
	public class ChestsModule_chooseChestRewardCategory_180__Fun : global::haxe.lang.Function {
		
		public static global::evtedor.modules.ChestsModule_chooseChestRewardCategory_180__Fun __hx_current;
		
		public ChestsModule_chooseChestRewardCategory_180__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// A number argument arrives in the float slot with the object slot undefined, so both
			// forms become one value.
			object e = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			// The int cast truncates toward zero, so a weight of 2.7 is returned as 2.
			return ((int) (global::haxe.lang.Runtime.getField_f(e, "weight", 27685240, true)) );
		}
		
		
	}
	
	
}
