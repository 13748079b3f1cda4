// Part of the Haxe runtime stand-in: a Haxe iterator (hasNext/next) over a snapshot of items, for
// the maps' keys() and iterator().
using System.Collections.Generic;

namespace haxe.lang
{
	internal sealed class ListIterator<T>
	{
		private readonly List<T> _items;
		private int _index;

		public ListIterator(List<T> items)
		{
			_items = items;
		}

		public bool hasNext()
		{
			return _index < _items.Count;
		}

		public T next()
		{
			return _items[_index++];
		}
	}
}
