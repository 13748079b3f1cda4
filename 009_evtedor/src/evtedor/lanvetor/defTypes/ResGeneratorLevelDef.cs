/*
 * Adds two resource maps, capacity and rate, to a map item level. Each map is built from a
 * required nested object whose field names become keys and whose values are converted to int. The
 * base constructor runs first, so MapItemLevelDef's own fields are set before these maps are read.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ResGeneratorLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public ResGeneratorLevelDef(object value) : base(value) {
			{
				// For example, {food: 500} gives food→500, and an object with no fields gives an
				// empty dictionary rather than null.
				object capacityValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "capacity", 1136329018, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary = new global::System.Collections.Generic.Dictionary<string,int>();
				int index = 0;
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(capacityValues);
				while (( index < fieldNames.length )) {
					string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					// Add throws ArgumentException on a repeated key instead of overwriting it.
					dictionary.Add(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(capacityValues, fieldName)));
				}
				this._capacity = dictionary;
			}
			{
				// This map is built exactly like capacity but from "rate". The two maps are
				// independent and are not checked to share keys.
				object rateValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "rate", 1269060320, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary1 = new global::System.Collections.Generic.Dictionary<string,int>();
				int index1 = 0;
				global::haxe.root.Array fieldNames1 = global::haxe.root.Reflect.fields(rateValues);
				while (( index1 < fieldNames1.length )) {
					string fieldName1 = global::haxe.lang.Runtime.toString(fieldNames1.__get(index1));
					 ++ index1;
					dictionary1.Add(fieldName1, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(rateValues, fieldName1)));
				}
				this._rate = dictionary1;
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _capacity;
		
		protected global::System.Collections.Generic.Dictionary<string,int> _rate;
		
		public global::System.Collections.Generic.Dictionary<string,int> rate {
			get {
				return this._get_rate();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string,int> capacity {
			get {
				return this._get_capacity();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_rate() {
			return this._rate;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_capacity() {
			return this._capacity;
		}
		
		
	}
}
