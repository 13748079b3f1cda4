/*
 * Wraps a one-argument callable that reads the argument's "weight" field and returns it truncated
 * to an integer.
 */
namespace evtedor.modules {
	public class GlobalMapModule_selectCohort_131__Fun : haxe.lang.Function {
		public    GlobalMapModule_selectCohort_131__Fun() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// An undefined dynamic argument falls back to the boxed float argument; the int
				// cast drops fractions, so 2.7 becomes 2.
				return ((int) (haxe.lang.Runtime.getField_f(( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? (( (object) (__fn_float1) )) : (( (object) (__fn_dyn1) )) ), "weight", 27685240, true) ));
			}
		}
		
		
		public static GlobalMapModule_selectCohort_131__Fun __hx_current;
		
	}
}
