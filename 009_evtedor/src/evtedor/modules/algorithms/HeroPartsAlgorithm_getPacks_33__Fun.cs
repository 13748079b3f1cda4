/*
 * Filter for HeroPartsAlgorithm: returns whether a hero key has a positive part fraction in
 * partsPct.
 */
using evtedor.modules;

namespace evtedor.modules.algorithms {
	public class HeroPartsAlgorithm_getPacks_33__Fun : haxe.lang.Function {
		public HeroPartsAlgorithm_getPacks_33__Fun(object partsPct) : base(1, 0) {
			unchecked {
				this.partsPct = partsPct;
			}
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((string) (__fn_dyn1 == haxe.lang.Runtime.undefined ? haxe.lang.Runtime.toString(__fn_float1) : haxe.lang.Runtime.toString(__fn_dyn1)) );
				// An absent key gives false; a present one passes only when its fraction is above
				// 0.0.
				if (global::haxe.root.Reflect.hasField(this.partsPct, key)) {
					return ( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.partsPct, key)) > 0.0 );
				}
				
				return false;
			}
		}
		
		
		public object partsPct;
		
	}
}
