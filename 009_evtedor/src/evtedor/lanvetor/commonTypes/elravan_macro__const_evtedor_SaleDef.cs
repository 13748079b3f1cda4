/*
 * Reads a sale made of required startTime and duration doubles and two optional maps, chests and
 * productValues, keyed by the source's field names. Each map entry is a nested definition object
 * built from that field's value, so a failure in any nested constructor aborts the whole sale. An
 * absent map stays null rather than empty, so a null map means no field was sent, while an empty
 * dictionary means the field held an empty object.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_SaleDef
	{
		protected System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ChestSaleDef> _chests;
		protected double _duration;
		protected System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ProductSaleDef> _productValues;
		protected double _startTime;
		public elravan_macro__const_evtedor_SaleDef(object value)
		{
			// The map is allocated and the field assigned only when chests is present; otherwise
			// _chests keeps its default null.
			if (haxe.root.Reflect.hasField(value, "chests"))
			{
				object chestsSource = haxe.lang.Runtime.getField(value, "chests", 974865042, true);
				System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ChestSaleDef> chestsMap = new System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ChestSaleDef>();
				haxe.root.Array chestsKeys = haxe.root.Reflect.fields(chestsSource);
				for (int index = 0; index < chestsKeys.length; index++)
				{
					string key = haxe.lang.Runtime.toString(chestsKeys.__get(index));
					// Each entry is parsed by ChestSaleDef, which reads buyCost, packAmount and
					// packCost from that entry's value.
					chestsMap.Add(key, new evtedor.lanvetor.commonTypes.elravan_macro__const_evtedor_ChestSaleDef(haxe.root.Reflect.field(chestsSource, key)));
				}
				this._chests = chestsMap;
			}
			// duration is read between the two optional maps but does not depend on them. It and
			// startTime are kept as doubles with no truncation.
			this._duration = haxe.lang.Runtime.getField_f(value, "duration", 344854356, true);
			if (haxe.root.Reflect.hasField(value, "productValues"))
			{
				object productsSource = haxe.lang.Runtime.getField(value, "productValues", 735671409, true);
				System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ProductSaleDef> productsMap = new System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ProductSaleDef>();
				haxe.root.Array productsKeys = haxe.root.Reflect.fields(productsSource);
				for (int index = 0; index < productsKeys.length; index++)
				{
					string key = haxe.lang.Runtime.toString(productsKeys.__get(index));
					// ProductSaleDef turns each value into its own resources dictionary.
					productsMap.Add(key, new evtedor.lanvetor.commonTypes.elravan_macro__const_evtedor_ProductSaleDef(haxe.root.Reflect.field(productsSource, key)));
				}
				this._productValues = productsMap;
			}
			this._startTime = haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true);
		}
		public double startTime
		{
			get
			{
				return this._get_startTime();
			}
		}
		public System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ProductSaleDef> productValues
		{
			get
			{
				return this._get_productValues();
			}
		}
		public double duration
		{
			get
			{
				return this._get_duration();
			}
		}
		public System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ChestSaleDef> chests
		{
			get
			{
				return this._get_chests();
			}
		}
		protected System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ChestSaleDef> _get_chests()
		{
			return this._chests;
		}
		protected double _get_duration()
		{
			return this._duration;
		}
		protected System.Collections.Generic.Dictionary<string, elravan_macro__const_evtedor_ProductSaleDef> _get_productValues()
		{
			return this._productValues;
		}
		protected double _get_startTime()
		{
			return this._startTime;
		}
	}
}
