/*
 * Pairs an optional reward with a required integer weight.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class RewardPackGroupDef {
		public RewardPackGroupDef(object value) {
			// An absent "reward" leaves the property null, so callers must check it before use.
			if (( global::haxe.root.Reflect.hasField(value, "reward") )) {
				this._reward = new global::lanvetor.evtedor.defData.RewardPackGroupDef_reward(( (global::haxe.lang.Runtime.getField(((object) (value) ), "reward", 186260335, true)) ));
			}
			// weight is truncated toward zero by the int cast, so 10.8 becomes 10.
			this._weight = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "weight", 27685240, true)) ) );
		}
		
		protected global::lanvetor.evtedor.defData.RewardPackGroupDef_reward _reward;
		
		protected int _weight;
		
		public int weight {
			get {
				return this._get_weight();
			}
		}
		
		public global::lanvetor.evtedor.defData.RewardPackGroupDef_reward reward {
			get {
				return this._get_reward();
			}
		}
		
		protected int _get_weight() {
			return this._weight;
		}
		
		
		protected global::lanvetor.evtedor.defData.RewardPackGroupDef_reward _get_reward() {
			return this._reward;
		}
		
		
	}
}
