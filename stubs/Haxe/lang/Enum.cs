// Stands in for haxe.lang.Enum of the Haxe C# runtime: an enum value without parameters.
namespace haxe.lang
{
	public class Enum
	{
		public readonly int index;

		public Enum(int index)
		{
			this.index = index;
		}

		public virtual string getTag()
		{
			return index.ToString();
		}

		public virtual haxe.root.Array getParams()
		{
			return new haxe.root.Array<object>();
		}

		public override string ToString()
		{
			return getTag();
		}
	}
}
