/*
 * Filter for FusionAlgorithm: returns whether a hero key's fusionCounter is positive.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class FusionAlgorithm_getPacks_22__Fun : haxe.lang.Function {
		public FusionAlgorithm_getPacks_22__Fun(object heroes) : base(1, 0) {
			unchecked {
				this.heroes = heroes;
			}
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				object h = global::haxe.root.Reflect.field(this.heroes, key);
				// A missing fusionCounter gives false, the same as a counter of 0; only a value
				// that is positive after toInt passes.
				if (global::haxe.root.Reflect.hasField(h, "fusionCounter")) {
					return ( global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(h, "fusionCounter", 245947224, true)) > 0 );
				}
				
				return false;
			}
		}
		
		
		public object heroes;
		
	}
}
