/*
 * Parses a purchasable product: an optional hidden flag, a required icon string, a required
 * resources map, an optional bonus map and a required price string. Both maps are built by listing
 * field names and converting values with Runtime.toInt. Only bonus can be missing, and in that
 * case it stays null rather than empty. The bonus property reads its field directly, while the
 * other properties go through protected getters.
 */
using haxe.lang;
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class ProductValue {
		public ProductValue(object value) {
			// _hidden is Nullable<bool>, so an absent "hidden" key stays null, which is distinct
			// from false.
			if (( global::haxe.root.Reflect.hasField(value, "hidden") )) {
				this._hidden = (( (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(((object) (value) ), "hidden", 1284898666, true))) ));
			}
			this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "icon", 1169352569, true));
			{
				object resourceValues = ( (global::haxe.lang.Runtime.getField(((object) (value) ), "resources", 967890917, true)) );
				global::System.Collections.Generic.Dictionary<string,int> dictionary = new global::System.Collections.Generic.Dictionary<string,int>();
				int index = 0;
				// For example, {gems: 50} yields gems→50, and an object with no fields yields an
				// empty dictionary. A repeated key would make Add throw.
				global::haxe.root.Array fieldNames = global::haxe.root.Reflect.fields(resourceValues);
				while (( index < fieldNames.length )) {
					string fieldName = global::haxe.lang.Runtime.toString(fieldNames.__get(index));
					 ++ index;
					dictionary.Add(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(resourceValues, fieldName)));
				}
				this._resources = dictionary;
			}
			// The bonus part of resources, optional like hidden.
			if (( global::haxe.root.Reflect.hasField(value, "bonus") )) {
				object bonusValues = global::haxe.lang.Runtime.getField(((object) (value) ), "bonus", 922183327, true);
				global::haxe.root.Array bonusNames = global::haxe.root.Reflect.fields(bonusValues);
				// The dictionary is created only inside the guard, so without "bonus" the field
				// remains null and callers must test for null before reading it.
				this._bonus = new global::System.Collections.Generic.Dictionary<string,int>();
				for (int i = 0; i < bonusNames.length; i++) {
					string bonusName = global::haxe.lang.Runtime.toString(bonusNames.__get(i));
					this._bonus.Add(bonusName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(bonusValues, bonusName)));
				}
			}
			// The price is kept as a string from Runtime.toString and is not parsed as a number.
			this._usdPrice = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(((object) (value) ), "usdPrice", 698045539, true));
		}
		
		protected global::System.Collections.Generic.Dictionary<string,int> _bonus;
		
		protected global::System.Nullable<bool> _hidden;
		
		protected string _icon;
		
		protected global::System.Collections.Generic.Dictionary<string,int> _resources;
		
		protected string _usdPrice;
		
		/// <summary>
		/// Returns the field directly, unlike the sibling properties, which call a getter method.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string,int> bonus {
			get {
				return this._bonus;
			}
		}
		
		public string usdPrice {
			get {
				return this._get_usdPrice();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string,int> resources {
			get {
				return this._get_resources();
			}
		}
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		public global::System.Nullable<bool> hidden {
			get {
				return this._get_hidden();
			}
		}
		
		protected string _get_usdPrice() {
			return this._usdPrice;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string,int> _get_resources() {
			return this._resources;
		}
		
		
		protected string _get_icon() {
			return this._icon;
		}
		
		
		protected global::System.Nullable<bool> _get_hidden() {
			return this._hidden;
		}
		
		
	}
}
