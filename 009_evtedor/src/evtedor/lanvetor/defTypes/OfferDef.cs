/*
 * Builds a typed offer from a dynamic object. "hidden" and "restriction" are optional, while
 * "profit", "rewards" and "tier" are read unconditionally. Nested values are handed to the
 * RestrictionsDef and OfferRewardDef constructors, which parse them further. The public properties
 * only return what the constructor stored.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class OfferDef {
		public OfferDef(object value) {
			// _hidden is Nullable<bool>, so null means the key was absent, which is distinct from
			// an explicit false.
			if (( global::haxe.root.Reflect.hasField(value, "hidden") )) {
				this._hidden = (( (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(((object) (value) ), "hidden", 1284898666, true))) ));
			}
			// profit is read as a floating value and the int cast truncates it toward zero, so
			// 12.9 becomes 12.
			this._profit = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "profit", 894630852, true)) ) );
			if (( global::haxe.root.Reflect.hasField(value, "restriction") )) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(( (global::haxe.lang.Runtime.getField(((object) (value) ), "restriction", 996864012, true)) ));
			}
			// The whole "rewards" object is passed on. OfferRewardDef decides which of its own
			// keys are optional.
			this._rewards = new global::lanvetor.evtedor.defData.OfferRewardDef(( (global::haxe.lang.Runtime.getField(((object) (value) ), "rewards", 733865508, true)) ));
			this._tier = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "tier", 1291633954, true));
		}
		
		protected global::System.Nullable<bool> _hidden;
		
		protected int _profit;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected global::lanvetor.evtedor.defData.OfferRewardDef _rewards;
		
		protected string _tier;
		
		public string tier {
			get {
				return this._get_tier();
			}
		}
		
		public global::lanvetor.evtedor.defData.OfferRewardDef rewards {
			get {
				return this._get_rewards();
			}
		}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		public int profit {
			get {
				return this._get_profit();
			}
		}
		
		public global::System.Nullable<bool> hidden {
			get {
				return this._get_hidden();
			}
		}
		
		protected string _get_tier() {
			return this._tier;
		}
		
		
		protected global::lanvetor.evtedor.defData.OfferRewardDef _get_rewards() {
			return this._rewards;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		
		protected int _get_profit() {
			return this._profit;
		}
		
		
		protected global::System.Nullable<bool> _get_hidden() {
			return this._hidden;
		}
		
		
	}
}
