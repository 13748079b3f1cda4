// Stands in for haxe.ds.Option of the Haxe C# runtime: Some(value) or None.
namespace haxe.ds
{
	public class Option : haxe.lang.ParamEnum
	{
		private static readonly string[] __hx_constructs = { "Some", "None" };

		public static readonly Option None = new Option(1, null);

		public Option(int index, object[] @params) : base(index, @params)
		{
		}

		public static Option Some(object v)
		{
			return new Option(0, new[] { v });
		}

		public override string getTag()
		{
			return __hx_constructs[index];
		}
	}
}
