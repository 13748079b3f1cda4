/*
 * Reads one exchange tier as two required integers, tier and value.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class ResourceExchange_tiers_element {
		public ResourceExchange_tiers_element(object value) {
			// Both are read as floating values and truncated by the int cast, so 2.5 becomes 2.
			this._tier = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "tier", 1291633954, true)) ) );
			this._value = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "value", 834174833, true)) ) );
		}
		
		protected int _tier;
		
		protected int _value;
		
		public int value {
			get {
				return this._get_value();
			}
		}
		
		public int tier {
			get {
				return this._get_tier();
			}
		}
		
		protected int _get_tier() {
			return this._tier;
		}
		
		
		protected int _get_value() {
			return this._value;
		}
		
		
	}
}
