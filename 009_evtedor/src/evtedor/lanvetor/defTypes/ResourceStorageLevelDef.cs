/*
 * Extends a map item level with a required capacity map from field name to int. SafeBoxLevelDef
 * inherits from this class, so safe box levels read capacity too.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ResourceStorageLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
		public ResourceStorageLevelDef(object value) : base(value) {
			{
				object capacityValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "capacity", 1136329018, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary = new global::System.Collections.Generic.Dictionary<string,int>();
				int index = 0;
				// Field names become keys and values go through Runtime.toInt, so {stone: 1000}
				// gives stone→1000. An empty object gives an empty dictionary, and a repeated key
				// would make Add throw.
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(capacityValues);
				while (( index < fieldNames.length )) {
					string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					dictionary.Add(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(capacityValues, fieldName)));
				}
				this._capacity = dictionary;
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _capacity;
		
		public global::System.Collections.Generic.Dictionary<string,int> capacity {
			get {
				return this._get_capacity();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_capacity() {
			return this._capacity;
		}
		
		
	}
}
