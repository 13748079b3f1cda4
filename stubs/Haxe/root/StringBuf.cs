// Stands in for haxe.root.StringBuf of the Haxe C# runtime: a string builder in field b.
using System.Text;

namespace haxe.root
{
	public class StringBuf
	{
		public StringBuilder b = new StringBuilder();

		public override string ToString()
		{
			return b.ToString();
		}
	}
}
