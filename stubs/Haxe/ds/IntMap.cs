// Stands in for haxe.ds.IntMap of the Haxe C# runtime: a map from ints to values.
using System.Collections.Generic;
using System.Text;

namespace haxe.ds
{
	/// <summary>
	/// Keeps values in _map and keys in first-set order in _keys, which keys, iterator and toString
	/// follow; Haxe's IntMap promises no order.
	/// </summary>
	public class IntMap : haxe.lang.HxObject, haxe.IMap
	{
		private readonly Dictionary<int, object> _map = new Dictionary<int, object>();
		internal readonly List<int> _keys = new List<int>();

		public void @set(int key, object value)
		{
			if (!_map.ContainsKey(key))
			{
				_keys.Add(key);
			}
			_map[key] = value;
		}

		public object @get(int key)
		{
			object value;
			return _map.TryGetValue(key, out value) ? value : null;
		}

		public bool exists(int key)
		{
			return _map.ContainsKey(key);
		}

		public bool remove(int key)
		{
			_keys.Remove(key);
			return _map.Remove(key);
		}

		object haxe.IMap.@get(object k)
		{
			return @get(haxe.lang.Runtime.toInt(k));
		}

		bool haxe.IMap.exists(object k)
		{
			return exists(haxe.lang.Runtime.toInt(k));
		}

		public object keys()
		{
			return new _IntMap.IntMapKeyIterator(this);
		}

		public object iterator()
		{
			List<object> values = new List<object>();
			foreach (int key in _keys)
			{
				values.Add(_map[key]);
			}
			return new haxe.lang.ListIterator<object>(values);
		}

		public string toString()
		{
			StringBuilder sb = new StringBuilder("{");
			for (int i = 0; i < _keys.Count; i++)
			{
				sb.Append(i > 0 ? ", " : "").Append(_keys[i]).Append(" => ").Append(haxe.lang.Runtime.stringify(_map[_keys[i]]));
			}
			return sb.Append('}').ToString();
		}

		public override string ToString()
		{
			return toString();
		}
	}
}
