// Stands in for haxe.lang.Exceptions of the Haxe C# runtime: the exception caught last.
using System;

namespace haxe.lang
{
	public static class Exceptions
	{
		[ThreadStatic]
		public static Exception exception;
	}
}
