// Stands in for the typed haxe.ds.IntMap<T> of the Haxe C# runtime: IntMap with values read as T.
namespace haxe.ds
{
	public class IntMap<T> : IntMap
	{
		public void @set(int key, T value)
		{
			base.@set(key, value);
		}

		public new T @get(int key)
		{
			object value = base.@get(key);
			return value == null ? default(T) : (T)value;
		}
	}
}
