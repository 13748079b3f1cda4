/*
 * Parses an offer's reward bundle in which every part is optional: a builders entry, three arrays
 * of chest, hero boost consumable and hero rewards, and an integer bonus. Each present key is
 * converted into its typed counterpart. Each absent key leaves its field null, so callers must
 * check every property before use. Arrays keep the input order because each element is written to
 * the same index it came from.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData {
	public class OfferRewardDef {
		public OfferRewardDef(object value) {
			if (( global::haxe.root.Reflect.hasField(value, "builders") )) {
				// builders is created through ChildClassFactory by class name rather than with
				// new, then cast. If the factory returns something that is not a
				// CommonOfferRewardDef, the cast throws InvalidCastException.
				this._builders = ((global::lanvetor.evtedor.defData.CommonOfferRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonOfferRewardDef", ( (global::haxe.lang.Runtime.getField(((object) (value) ), "builders", 1405410552, true)) ))) );
			}
			if (( global::haxe.root.Reflect.hasField(value, "chests") )) {
				// The value is cast to a Haxe Array, so a "chests" entry that is not an array
				// fails here with an invalid cast.
				global::haxe.root.Array chestValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "chests", 974865042, true)) );
				int chestCount = ( chestValues.length );
				global::lanvetor.evtedor.defData.ChestOfferRewardDef[] chests = new global::lanvetor.evtedor.defData.ChestOfferRewardDef[chestCount];
				// The post-decrement test walks indices from the last down to 0. For 3 chests, it
				// compares 3, 2 and 1 against 0 and writes indices 2, 1 and 0; the fourth test, 0
				// > 0, ends the loop. An empty array skips the loop and stores a zero-length
				// array, which is distinct from the null left when the key is absent.
				while (( ( chestCount-- ) > 0 )) {
					chests[chestCount] = new global::lanvetor.evtedor.defData.ChestOfferRewardDef(chestValues.__get(chestCount));
				}
				this._chests = chests;
			}
			if (( global::haxe.root.Reflect.hasField(value, "heroBoostConsumables") )) {
				// This list is filled in reverse exactly like chests, so an empty input array
				// still yields a non-null, zero-length result.
				global::haxe.root.Array consumableValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "heroBoostConsumables", 758636583, true)) );
				int consumableCount = ( consumableValues.length );
				global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] consumables = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[consumableCount];
				while (( ( consumableCount-- ) > 0 )) {
					consumables[consumableCount] = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef(consumableValues.__get(consumableCount));
				}
				this._heroBoostConsumables = consumables;
			}
			if (( global::haxe.root.Reflect.hasField(value, "heroes") )) {
				// Heroes are handled like the other two arrays: each element stays at its input
				// index.
				global::haxe.root.Array heroValues = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(((object) (value) ), "heroes", 138740456, true)) );
				int heroCount = ( heroValues.length );
				global::lanvetor.evtedor.defData.HeroOfferRewardDef[] heroes = new global::lanvetor.evtedor.defData.HeroOfferRewardDef[heroCount];
				while (( ( heroCount-- ) > 0 )) {
					heroes[heroCount] = new global::lanvetor.evtedor.defData.HeroOfferRewardDef(heroValues.__get(heroCount));
				}
				this._heroes = heroes;
			}
			if (( global::haxe.root.Reflect.hasField(value, "realBonus") )) {
				// realBonus is Nullable<int>: it is null when the key is absent and converted with
				// Runtime.toInt when present.
				this._realBonus = (( (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(((object) (value) ), "realBonus", 985241185, true))) ));
			}
		}
		
		protected global::lanvetor.evtedor.defData.CommonOfferRewardDef _builders;
		
		protected global::lanvetor.evtedor.defData.ChestOfferRewardDef[] _chests;
		
		protected global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] _heroBoostConsumables;
		
		protected global::lanvetor.evtedor.defData.HeroOfferRewardDef[] _heroes;
		
		protected global::System.Nullable<int> _realBonus;
		
		public global::System.Nullable<int> realBonus {
			get {
				return this._get_realBonus();
			}
		}
		
		public global::lanvetor.evtedor.defData.HeroOfferRewardDef[] heroes {
			get {
				return this._get_heroes();
			}
		}
		
		public global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] heroBoostConsumables {
			get {
				return this._get_heroBoostConsumables();
			}
		}
		
		public global::lanvetor.evtedor.defData.ChestOfferRewardDef[] chests {
			get {
				return this._get_chests();
			}
		}
		
		public global::lanvetor.evtedor.defData.CommonOfferRewardDef builders {
			get {
				return this._get_builders();
			}
		}
		
		protected global::System.Nullable<int> _get_realBonus() {
			return this._realBonus;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroOfferRewardDef[] _get_heroes() {
			return this._heroes;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] _get_heroBoostConsumables() {
			return this._heroBoostConsumables;
		}
		
		
		protected global::lanvetor.evtedor.defData.ChestOfferRewardDef[] _get_chests() {
			return this._chests;
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonOfferRewardDef _get_builders() {
			return this._builders;
		}
		
		
	}
}
