// Stands in for haxe.lang.Null<T> of the Haxe C# runtime: an optional value of a value type.
namespace haxe.lang
{
	public struct Null<T>
	{
		public readonly T value;
		public readonly bool hasValue;

		public Null(T value, bool hasValue)
		{
			this.value = value;
			this.hasValue = hasValue;
		}
	}
}
