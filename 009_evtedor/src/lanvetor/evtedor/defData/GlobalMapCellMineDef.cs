/*
 * Parses a mine cell of the global map on top of the base cell fields: a capacity map, a hero
 * limit, an optional self-mine flag, a mine level and a rate map. The two maps share the same
 * string-to-integer shape and are read without presence checks. Each becomes a dictionary, empty
 * if its source object has no fields. Only isSelfMine is optional, which is why it alone is
 * nullable.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellMineDef : GlobalMapCellDef
	{
		public GlobalMapCellMineDef(object value) : base(value) {
			object source = Runtime.getField(value, "capacity", 1136329018, true);
			System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while (index < keys.length) {
				string key = Runtime.toString(keys.__get(index));
				++index;
				result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
			}

			this._capacity = result;
			// heroLimit and mineLevel both come from getField_f as doubles and are truncated by
			// the cast, so 4.7 becomes 4.
			this._heroLimit = (int) Runtime.getField_f(value, "heroLimit", 827600097, true);
			if (haxe.root.Reflect.hasField(value, "isSelfMine")) {
				// Runtime.toBool converts the generic value. When "isSelfMine" is absent the field
				// stays null, which callers must tell apart from false.
				this._isSelfMine = Runtime.toBool(Runtime.getField(value, "isSelfMine", 821022281, true));
			}

			this._mineLevel = (int) Runtime.getField_f(value, "mineLevel", 206537201, true);
			object source1 = Runtime.getField(value, "rate", 1269060320, true);
			System.Collections.Generic.Dictionary<string, int> result1 = new System.Collections.Generic.Dictionary<string, int>();
			int index1 = 0;
			haxe.root.Array keys1 = haxe.root.Reflect.fields(source1);
			while (index1 < keys1.length) {
				string key1 = Runtime.toString(keys1.__get(index1));
				++index1;
				result1.Add(key1, Runtime.toInt(haxe.root.Reflect.field(source1, key1)));
			}

			this._rate = result1;
		}

		public System.Collections.Generic.Dictionary<string, int> rate
		{
			get { return this._get_rate(); }
		}

		public int mineLevel
		{
			get { return this._get_mineLevel(); }
		}

		public bool? isSelfMine
		{
			get { return this._get_isSelfMine(); }
		}

		public int heroLimit
		{
			get { return this._get_heroLimit(); }
		}

		public System.Collections.Generic.Dictionary<string, int> capacity
		{
			get { return this._get_capacity(); }
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_capacity() {
			return this._capacity;
		}

		protected int _get_heroLimit() {
			return this._heroLimit;
		}

		protected bool? _get_isSelfMine() {
			return this._isSelfMine;
		}

		protected int _get_mineLevel() {
			return this._mineLevel;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_rate() {
			return this._rate;
		}

		protected System.Collections.Generic.Dictionary<string, int> _capacity;
		protected int _heroLimit;
		protected bool? _isSelfMine;
		protected int _mineLevel;
		protected System.Collections.Generic.Dictionary<string, int> _rate;
	}
}
