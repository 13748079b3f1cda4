/*
 * Filter for ExperienceAlgorithm: returns true for a hero key whose stored exp is above zero.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class ExperienceAlgorithm_getPacks_22__Fun : haxe.lang.Function {
		public ExperienceAlgorithm_getPacks_22__Fun(object heroes) : base(1, 0) {
			unchecked {
				this.heroes = heroes;
			}
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				// The value is truncated to int before the comparison, so an exp of 0.5 counts as
				// 0 and the hero is rejected.
				return ( global::haxe.lang.Runtime.compare(((object) (((int) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(this.heroes, key), "exp", 5049501, true))) ) ), ((object) (0) )) > 0 );
			}
		}
		
		
		public object heroes;
		
	}
}
