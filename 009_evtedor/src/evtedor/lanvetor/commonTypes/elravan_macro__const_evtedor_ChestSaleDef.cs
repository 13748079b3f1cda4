/*
 * Reads a sale definition made of two string-to-int cost maps, buyCost and packCost, plus a
 * packAmount, all required. Each map is built by listing the source object's field names with
 * Reflect.fields and converting each field's value with Runtime.toInt. The class has no dispatch
 * support, so its values are fixed after construction. The getters still return the stored
 * dictionary instances themselves, so callers that modify them change this object.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_ChestSaleDef
	{
		protected System.Collections.Generic.Dictionary<string, int> _buyCost;
		protected int _packAmount;
		protected System.Collections.Generic.Dictionary<string, int> _packCost;
		public elravan_macro__const_evtedor_ChestSaleDef(object value)
		{
			object buyCostSource = haxe.lang.Runtime.getField(value, "buyCost", 185780403, true);
			System.Collections.Generic.Dictionary<string, int> buyCostMap = new System.Collections.Generic.Dictionary<string, int>();
			haxe.root.Array buyCostKeys = haxe.root.Reflect.fields(buyCostSource);
			for (int index = 0; index < buyCostKeys.length; index++)
			{
				string key = haxe.lang.Runtime.toString(buyCostKeys.__get(index));
				// Add is used rather than the indexer, so a key repeated in the listed names would
				// throw ArgumentException. An empty source yields an empty map, not null.
				buyCostMap.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(buyCostSource, key)));
			}
			this._buyCost = buyCostMap;
			// packAmount is truncated from a double, so 10.0 gives 10 and 10.8 also gives 10.
			this._packAmount = (int)haxe.lang.Runtime.getField_f(value, "packAmount", 396330385, true);
			object packCostSource = haxe.lang.Runtime.getField(value, "packCost", 629580230, true);
			System.Collections.Generic.Dictionary<string, int> packCostMap = new System.Collections.Generic.Dictionary<string, int>();
			haxe.root.Array packCostKeys = haxe.root.Reflect.fields(packCostSource);
			for (int index = 0; index < packCostKeys.length; index++)
			{
				string key = haxe.lang.Runtime.toString(packCostKeys.__get(index));
				packCostMap.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(packCostSource, key)));
			}
			this._packCost = packCostMap;
		}
		public System.Collections.Generic.Dictionary<string, int> packCost
		{
			get
			{
				return this._get_packCost();
			}
		}
		public int packAmount
		{
			get
			{
				return this._get_packAmount();
			}
		}
		public System.Collections.Generic.Dictionary<string, int> buyCost
		{
			get
			{
				return this._get_buyCost();
			}
		}
		protected System.Collections.Generic.Dictionary<string, int> _get_buyCost()
		{
			return this._buyCost;
		}
		protected int _get_packAmount()
		{
			return this._packAmount;
		}
		protected System.Collections.Generic.Dictionary<string, int> _get_packCost()
		{
			return this._packCost;
		}
	}
}
