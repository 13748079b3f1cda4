// Stands in for haxe.ds.StringMap of the Haxe C# runtime: a map from strings to values.
using System.Collections.Generic;

namespace haxe.ds
{
	public class StringMap : haxe.lang.HxObject, haxe.IMap
	{
		private readonly Dictionary<string, object> _map = new Dictionary<string, object>();
		private readonly List<string> _keys = new List<string>();

		public void @set(string key, object value)
		{
			if (!_map.ContainsKey(key))
			{
				_keys.Add(key);
			}
			_map[key] = value;
		}

		public object @get(string key)
		{
			object value;
			return _map.TryGetValue(key, out value) ? value : null;
		}

		public bool exists(string key)
		{
			return _map.ContainsKey(key);
		}

		public bool remove(string key)
		{
			_keys.Remove(key);
			return _map.Remove(key);
		}

		object haxe.IMap.@get(object k)
		{
			return @get((string)k);
		}

		bool haxe.IMap.exists(object k)
		{
			return exists((string)k);
		}

		/// <summary>An iterator (hasNext/next) over the keys, in the order they were first set.</summary>
		public object keys()
		{
			return new haxe.lang.ListIterator<string>(new List<string>(_keys));
		}

		public object iterator()
		{
			List<object> values = new List<object>();
			foreach (string key in _keys)
			{
				values.Add(_map[key]);
			}
			return new haxe.lang.ListIterator<object>(values);
		}
	}
}
