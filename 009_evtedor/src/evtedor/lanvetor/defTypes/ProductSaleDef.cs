/*
 * Converts the required "resources" object into a string-to-int dictionary with one entry per
 * field name.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ProductSaleDef {
		public ProductSaleDef(object value) {
			{
				object resourceValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "resources", 967890917, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary = new global::System.Collections.Generic.Dictionary<string,int>();
				int index = 0;
				// Reflect.fields lists the object's field names, and each value goes through
				// Runtime.toInt, so {gold: 100} gives gold→100. An object with no fields produces
				// an empty, non-null dictionary.
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(resourceValues);
				while (( index < fieldNames.length )) {
					string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					// Add throws ArgumentException if a key repeats instead of replacing the
					// earlier value.
					dictionary.Add(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(resourceValues, fieldName)));
				}
				this._resources = dictionary;
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _resources;
		
		public global::System.Collections.Generic.Dictionary<string,int> resources {
			get {
				return this._get_resources();
			}
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_resources() {
			return this._resources;
		}
		
		
	}
}
