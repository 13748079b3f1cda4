// Stands in for haxe.ds._IntMap.IntMapKeyIterator of the Haxe C# runtime: the keys of an IntMap,
// in the order they were first set.
namespace haxe.ds._IntMap
{
	public class IntMapKeyIterator
	{
		private readonly int[] _keys;
		private int _index;

		public IntMapKeyIterator(IntMap map)
		{
			_keys = map._keys.ToArray();
		}

		public bool hasNext()
		{
			return _index < _keys.Length;
		}

		public int next()
		{
			return _keys[_index++];
		}
	}
}
