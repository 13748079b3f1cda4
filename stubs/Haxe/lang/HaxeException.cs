// Stands in for haxe.lang.HaxeException of the Haxe C# runtime: carries a thrown Haxe value that
// is not a .NET exception.
using System;

namespace haxe.lang
{
	public class HaxeException : Exception
	{
		public readonly object obj;

		public HaxeException(object obj) : base(Runtime.stringify(obj))
		{
			this.obj = obj;
		}

		public static Exception wrap(object obj)
		{
			Exception e = obj as Exception;
			return e ?? new HaxeException(obj);
		}
	}
}
