/*
 * Score function for HeroPartsAlgorithm: returns the part fraction stored in partsPct for a hero
 * key.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class HeroPartsAlgorithm_getPacks_30__Fun : haxe.lang.Function {
		public HeroPartsAlgorithm_getPacks_30__Fun(object partsPct) : base(1, 1) {
			unchecked {
				this.partsPct = partsPct;
			}
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				// Keys absent from partsPct, such as heroes that had zero parts, score 0 instead
				// of throwing.
				if (global::haxe.root.Reflect.hasField(this.partsPct, key)) {
					return ((double) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.partsPct, key))) );
				}
				
				return ((double) (0) );
			}
		}
		
		
		public object partsPct;
		
	}
}
