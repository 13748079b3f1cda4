// Stands in for haxe.root.Type of the Haxe C# runtime: enum reflection.
namespace haxe.root
{
	public static class Type
	{
		public static string enumConstructor(object e)
		{
			return ((haxe.lang.Enum)e).getTag();
		}

		public static Array enumParameters(object e)
		{
			return ((haxe.lang.Enum)e).getParams();
		}
	}
}
