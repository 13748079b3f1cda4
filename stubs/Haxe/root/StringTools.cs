// Stands in for haxe.root.StringTools of the Haxe C# runtime.
namespace haxe.root
{
	public static class StringTools
	{
		/// <summary>Pads s on the left with c until it is at least l characters long.</summary>
		public static string lpad(string s, string c, int l)
		{
			if (c.Length == 0)
			{
				return s;
			}
			while (s.Length < l)
			{
				s = c + s;
			}
			return s;
		}
	}
}
