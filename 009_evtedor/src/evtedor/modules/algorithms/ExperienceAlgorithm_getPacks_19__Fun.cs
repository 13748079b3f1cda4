/*
 * Score function for ExperienceAlgorithm: given a hero key, it returns that hero's exp from the
 * captured heroes object as a double.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class ExperienceAlgorithm_getPacks_19__Fun : haxe.lang.Function {
		public ExperienceAlgorithm_getPacks_19__Fun(object heroes) : base(1, 1) {
			unchecked {
				this.heroes = heroes;
			}
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// A key passed in the numeric slot arrives with the object slot undefined, so it
				// is converted to a string from the number instead.
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				// exp is cast to int before widening, so fractions are dropped: an exp of 12.7
				// scores 12.
				return ((double) (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.heroes, key), "exp", 5049501, true))) ) );
			}
		}
		
		
		public object heroes;
		
	}
}
