/*
 * Builds two integer-keyed lookup tables of free-chest definitions from a dynamic settings object.
 * The "regular" entries become FreeChestsDef values and the "unique" entries become
 * UniqueFreeChestsDef values. Both tables are filled once in the constructor and are then only
 * handed out through the properties.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class DefData_freeChestSettings
	{
		public DefData_freeChestSettings(object value) {
			// Neither "regular" nor "unique" is checked with hasField first, so both are read
			// without a presence test.
			object source = Runtime.getField(value, "regular", 42488412, true);
			System.Collections.Generic.Dictionary<int, FreeChestsDef> result = new System.Collections.Generic.Dictionary<int, FreeChestsDef>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while (index < keys.length) {
				string key = Runtime.toString(keys.__get(index));
				++index;
				// Each field name is parsed as an integer key, so a field "3" lands at key 3. Two
				// names that parse to the same number, such as "3" and "03", make Dictionary.Add
				// throw ArgumentException.
				result.Add(Runtime.toInt(haxe.root.Std.parseInt(key)), new FreeChestsDef(haxe.root.Reflect.field(source, key)));
			}

			this._regular = result;
			object source1 = Runtime.getField(value, "unique", 1670550289, true);
			System.Collections.Generic.Dictionary<int, UniqueFreeChestsDef> result1 = new System.Collections.Generic.Dictionary<int, UniqueFreeChestsDef>();
			int index1 = 0;
			haxe.root.Array keys1 = haxe.root.Reflect.fields(source1);
			while (index1 < keys1.length) {
				string key1 = Runtime.toString(keys1.__get(index1));
				++index1;
				result1.Add(Runtime.toInt(haxe.root.Std.parseInt(key1)), new UniqueFreeChestsDef(haxe.root.Reflect.field(source1, key1)));
			}

			this._unique = result1;
		}

		public System.Collections.Generic.Dictionary<int, UniqueFreeChestsDef> unique
		{
			get { return this._get_unique(); }
		}

		public System.Collections.Generic.Dictionary<int, FreeChestsDef> regular
		{
			get { return this._get_regular(); }
		}

		/// <summary>
		/// Returns the stored dictionary itself, not a copy, so changes a caller makes are seen by
		/// every later reader.
		/// </summary>
		protected System.Collections.Generic.Dictionary<int, FreeChestsDef> _get_regular() {
			return this._regular;
		}

		protected System.Collections.Generic.Dictionary<int, UniqueFreeChestsDef> _get_unique() {
			return this._unique;
		}

		protected System.Collections.Generic.Dictionary<int, FreeChestsDef> _regular;
		protected System.Collections.Generic.Dictionary<int, UniqueFreeChestsDef> _unique;
	}
}
