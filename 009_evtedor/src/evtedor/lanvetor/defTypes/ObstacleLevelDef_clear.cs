/*
 * Turns a dynamic object into a typed record holding a cost map, an optional restriction and a
 * reward map. The constructor builds "cost" and "reward" the same way: it lists each nested
 * object's field names with Reflect.fields and converts every value with Runtime.toInt, giving
 * string-to-int dictionaries. "restriction" is read only when present and otherwise stays null.
 * The read-only properties return the stored fields through protected getter methods.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ObstacleLevelDef_clear {
		public ObstacleLevelDef_clear(object value) {
			{
				// "cost" is read with no presence check, so the input is expected to carry it. Its
				// own field names become the dictionary keys: for example, {wood: 5, gold: 2}
				// gives wood→5 and gold→2.
				object costValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "cost", 1103412813, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary = new global::System.Collections.Generic.Dictionary<string,int>();
				int index = 0;
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(costValues);
				while (( index < fieldNames.length )) {
					string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					// Dictionary.Add throws ArgumentException on a repeated key rather than
					// overwriting it. Each value goes through Runtime.toInt before it is stored.
					dictionary.Add(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(costValues, fieldName)));
				}
				this._cost = dictionary;
			}
			// The guard means an input without "restriction" leaves _restriction null instead of
			// building a RestrictionsDef from a missing value.
			if (( global::haxe.root.Reflect.hasField(value, "restriction") )) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(( (global::haxe.lang.Runtime.getField(((object) (value) ), "restriction", 996864012, true)) ));
			}
			{
				// "reward" goes through the same field-name-to-int conversion as "cost" and is
				// also read without a presence check.
				object rewardValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "reward", 186260335, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary1 = new global::System.Collections.Generic.Dictionary<string,int>();
				int index1 = 0;
				global::haxe.root.Array fieldNames1 = global::haxe.root.Reflect.fields(rewardValues);
				while (( index1 < fieldNames1.length )) {
					string fieldName1 = global::haxe.lang.Runtime.toString(fieldNames1.__get(index1));
					 ++ index1;
					dictionary1.Add(fieldName1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(rewardValues, fieldName1)));
				}
				this._reward = dictionary1;
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _cost;
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected global::System.Collections.Generic.Dictionary<string,int> _reward;
		
		public global::System.Collections.Generic.Dictionary<string,int> reward {
			get {
				return this._get_reward();
			}
		}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string,int> cost {
			get {
				return this._get_cost();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_reward() {
			return this._reward;
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_cost() {
			return this._cost;
		}
		
		
	}
}
