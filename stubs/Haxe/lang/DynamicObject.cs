// Stands in for haxe.lang.DynamicObject of the Haxe C# runtime: an anonymous object whose fields
// are kept by name hash, in the order they were set.
using System.Collections.Generic;
using System.Text;

namespace haxe.lang
{
	/// <summary>
	/// Stores values by field hash in _values and their first-set order in _order, which field
	/// lists and ToString follow. A missing field reads as null, Runtime.undefined on a check, or
	/// 0.0 from the float getter.
	/// </summary>
	public class DynamicObject : HxObject
	{
		private readonly Dictionary<int, object> _values = new Dictionary<int, object>();
		private readonly List<int> _order = new List<int>();

		public DynamicObject()
		{
		}

		public DynamicObject(int[] hashes, object[] values, int[] floatHashes, double[] floatValues)
		{
			for (int i = 0; i < hashes.Length; i++)
			{
				Put(hashes[i], values[i]);
			}
			for (int i = 0; i < floatHashes.Length; i++)
			{
				Put(floatHashes[i], floatValues[i]);
			}
		}

		private void Put(int hash, object value)
		{
			if (!_values.ContainsKey(hash))
			{
				_order.Add(hash);
			}
			_values[hash] = value;
		}

		public override bool __hx_deleteField(string field, int hash)
		{
			if (!_values.Remove(hash))
			{
				return false;
			}
			_order.Remove(hash);
			return true;
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			object value;
			if (_values.TryGetValue(hash, out value))
			{
				return value;
			}
			return isCheck ? Runtime.undefined : null;
		}

		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			object value;
			return _values.TryGetValue(hash, out value) ? Runtime.toDouble(value) : 0.0;
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			if (field != null)
			{
				Runtime.hash(field);
			}
			Put(hash, value);
			return value;
		}

		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			__hx_setField(field, hash, value, handleProperties);
			return value;
		}

		public override object __hx_lookupSetField(string field, int hash, object value)
		{
			return __hx_setField(field, hash, value, false);
		}

		public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
		{
			object value;
			Function f = _values.TryGetValue(hash, out value) ? value as Function : null;
			if (f == null)
			{
				throw HaxeException.wrap("Field is not a function: " + field);
			}
			return f.__hx_invokeDynamic(dynargs);
		}

		public override void __hx_getFields(haxe.root.Array baseArr)
		{
			foreach (int hash in _order)
			{
				baseArr.push(Runtime.nameOf(hash));
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{ ");
			bool first = true;
			foreach (int hash in _order)
			{
				sb.Append(first ? "" : ", ").Append(Runtime.nameOf(hash)).Append(" : ").Append(Runtime.stringify(_values[hash]));
				first = false;
			}
			return sb.Append(first ? "}" : " }").ToString();
		}
	}
}
