/*
 * Holds an optional map of string keys to integer amounts, read from the "resources" field of a
 * reward object. When that field is absent the map stays null, not empty, so readers must test for
 * null before iterating.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class FacebookRewardDef
	{
		public FacebookRewardDef(object value) {
			if (haxe.root.Reflect.hasField(value, "resources")) {
				object source = Runtime.getField(value, "resources", 967890917, true);
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					// Keys are copied as they stand, and each value goes through Runtime.toInt.
					result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}

				this._resources = result;
			}
		}

		public System.Collections.Generic.Dictionary<string, int> resources
		{
			get { return this._get_resources(); }
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_resources() {
			return this._resources;
		}

		protected System.Collections.Generic.Dictionary<string, int> _resources;
	}
}
