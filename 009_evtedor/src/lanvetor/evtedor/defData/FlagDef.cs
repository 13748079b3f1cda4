/*
 * Reads a flag's definition: an optional cost map, an optional display order, and an icon and name
 * read without a presence check. The optional parts stay null when their fields are absent, which
 * the nullable guiOrder type and the default-null cost dictionary both reflect.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class FlagDef
	{
		public FlagDef(object value) {
			if (haxe.root.Reflect.hasField(value, "cost")) {
				object source = Runtime.getField(value, "cost", 1103412813, true);
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}

				this._cost = result;
			}

			if (haxe.root.Reflect.hasField(value, "guiOrder")) {
				// getField_f yields a double that the cast truncates, so a guiOrder of 2.0 gives 2
				// and 2.6 also gives 2.
				this._guiOrder = (int) Runtime.getField_f(value, "guiOrder", 1214411795, true);
			}

			this._icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
			this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
		}

		public string name
		{
			get { return this._get_name(); }
		}

		public string icon
		{
			get { return this._get_icon(); }
		}

		public int? guiOrder
		{
			get { return this._get_guiOrder(); }
		}

		public System.Collections.Generic.Dictionary<string, int> cost
		{
			get { return this._get_cost(); }
		}

		/// <summary>
		/// Returns the dictionary itself, so a caller that edits the cost changes it for every
		/// other reader.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string, int> _get_cost() {
			return this._cost;
		}

		protected int? _get_guiOrder() {
			return this._guiOrder;
		}

		protected string _get_icon() {
			return this._icon;
		}

		protected string _get_name() {
			return this._name;
		}

		protected System.Collections.Generic.Dictionary<string, int> _cost;
		protected int? _guiOrder;
		protected string _icon;
		protected string _name;
	}
}
