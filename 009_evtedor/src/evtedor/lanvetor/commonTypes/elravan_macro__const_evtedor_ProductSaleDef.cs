/*
 * Reads a required resources object into a string-to-int dictionary, with one entry for each field
 * name that Reflect.fields lists and each value converted by Runtime.toInt.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_ProductSaleDef
	{
		protected System.Collections.Generic.Dictionary<string, int> _resources;
		public elravan_macro__const_evtedor_ProductSaleDef(object value)
		{
			object source = haxe.lang.Runtime.getField(value, "resources", 967890917, true);
			System.Collections.Generic.Dictionary<string, int> map = new System.Collections.Generic.Dictionary<string, int>();
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			for (int index = 0; index < keys.length; index++)
			{
				string key = haxe.lang.Runtime.toString(keys.__get(index));
				// Add throws on a repeated key. A source with the fields gold and gems ends as a
				// map with exactly those two entries.
				map.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, key)));
			}
			this._resources = map;
		}
		public System.Collections.Generic.Dictionary<string, int> resources
		{
			get
			{
				return this._get_resources();
			}
		}
		protected System.Collections.Generic.Dictionary<string, int> _get_resources()
		{
			return this._resources;
		}
	}
}
