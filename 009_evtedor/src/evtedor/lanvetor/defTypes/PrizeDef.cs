/*
 * Reads one prize entry: two flags, an integer random weight, and a PrizeReward built from the
 * nested "reward" object. All four keys are read without a presence check.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class PrizeDef {
		public PrizeDef(object value) {
			// These flags are plain bool rather than Nullable<bool>, so there is no null state to
			// mark a missing flag.
			this._isGuaranteed = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(((object) (value) ), "isGuaranteed", 885132262, true));
			this._isHidden = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(((object) (value) ), "isHidden", 620731124, true));
			// The weight is read as a floating value and truncated by the int cast, so 3.99
			// becomes 3.
			this._randomWeight = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "randomWeight", 1502604251, true)) ) );
			this._reward = new global::evtedor.lanvetor.commonTypes.PrizeReward(( (global::haxe.lang.Runtime.getField(((object) (value) ), "reward", 186260335, true)) ));
		}
		
		protected bool _isGuaranteed;
		
		protected bool _isHidden;
		
		protected int _randomWeight;
		
		protected global::evtedor.lanvetor.commonTypes.PrizeReward _reward;
		
		public global::evtedor.lanvetor.commonTypes.PrizeReward reward {
			get {
				return this._get_reward();
			}
		}
		
		public int randomWeight {
			get {
				return this._get_randomWeight();
			}
		}
		
		public bool isHidden {
			get {
				return this._get_isHidden();
			}
		}
		
		public bool isGuaranteed {
			get {
				return this._get_isGuaranteed();
			}
		}
		
		protected global::evtedor.lanvetor.commonTypes.PrizeReward _get_reward() {
			return this._reward;
		}
		
		
		protected int _get_randomWeight() {
			return this._randomWeight;
		}
		
		
		protected bool _get_isHidden() {
			return this._isHidden;
		}
		
		
		protected bool _get_isGuaranteed() {
			return this._isGuaranteed;
		}
		
		
	}
}
