/*
 * Extends the map item level data with a boat prefab id and a capacity map of string keys to
 * integer amounts. Both are read after the base constructor has consumed its own fields, and
 * neither is checked for presence first.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class DockLevelDef : MapItemLevelDef
	{
		public DockLevelDef(object value) : base(value) {
			this._boatPrefabId = Runtime.toString(Runtime.getField(value, "boatPrefabId", 1056501663, true));
			object source = Runtime.getField(value, "capacity", 1136329018, true);
			System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while (index < keys.length) {
				string key = Runtime.toString(keys.__get(index));
				++index;
				// Each value passes through Runtime.toInt. An empty "capacity" object yields an
				// empty dictionary rather than null.
				result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
			}

			this._capacity = result;
		}

		public System.Collections.Generic.Dictionary<string, int> capacity
		{
			get { return this._get_capacity(); }
		}

		public string boatPrefabId
		{
			get { return this._get_boatPrefabId(); }
		}

		protected string _get_boatPrefabId() {
			return this._boatPrefabId;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_capacity() {
			return this._capacity;
		}

		protected string _boatPrefabId;
		protected System.Collections.Generic.Dictionary<string, int> _capacity;
	}
}
