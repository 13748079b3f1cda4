/*
 * Reads a deploy type's default type, icon and name, plus an optional string-to-string "units"
 * map, from a dynamic object. All values are copied into fields once in the constructor and
 * exposed through getter properties.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class DeployTypeDef
	{
		public DeployTypeDef(object value) {
			this._defaultType = Runtime.toString(Runtime.getField(value, "defaultType", 516418587, true));
			this._icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
			this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));

			// "units" is read only when it is present. Otherwise _units stays null, so callers of
			// units must handle null rather than expect an empty map.
			if (haxe.root.Reflect.hasField(value, "units")) {
				object source = Runtime.getField(value, "units", 652700015, true);
				System.Collections.Generic.Dictionary<string, string> result = new System.Collections.Generic.Dictionary<string, string>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					// Each value goes through Runtime.toString, so every entry is stored as a
					// string.
					result.Add(key, Runtime.toString(haxe.root.Reflect.field(source, key)));
				}

				this._units = result;
			}
		}

		public System.Collections.Generic.Dictionary<string, string> units
		{
			get { return this._get_units(); }
		}

		public string name
		{
			get { return this._get_name(); }
		}

		public string icon
		{
			get { return this._get_icon(); }
		}

		public string defaultType
		{
			get { return this._get_defaultType(); }
		}

		protected string _get_defaultType() {
			return this._defaultType;
		}

		protected string _get_icon() {
			return this._icon;
		}

		protected string _get_name() {
			return this._name;
		}

		protected System.Collections.Generic.Dictionary<string, string> _get_units() {
			return this._units;
		}

		protected string _defaultType;
		protected string _icon;
		protected string _name;
		protected System.Collections.Generic.Dictionary<string, string> _units;
	}
}
