/*
 * Score function for FusionAlgorithm: returns a hero's fusionCounter as a double, looked up by
 * hero key in the captured heroes object.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class FusionAlgorithm_getPacks_19__Fun : haxe.lang.Function {
		public FusionAlgorithm_getPacks_19__Fun(object heroes) : base(1, 1) {
			unchecked {
				this.heroes = heroes;
			}
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				object h = global::haxe.root.Reflect.field(this.heroes, key);
				// A hero without fusionCounter scores 0 instead of throwing. Otherwise the value
				// goes through toInt, so a stored 2 scores 2.0.
				if (global::haxe.root.Reflect.hasField(h, "fusionCounter")) {
					return ((double) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(h, "fusionCounter", 245947224, true))) );
				}
				
				return ((double) (0) );
			}
		}
		
		
		public object heroes;
		
	}
}
