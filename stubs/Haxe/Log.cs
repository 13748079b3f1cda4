// Stands in for haxe.Log of the Haxe C# runtime: trace is a replaceable function of
// (value, position infos); by default it writes "file:line: value" to standard output.
namespace haxe
{
	public static class Log
	{
		public static haxe.lang.Function trace = new haxe.lang.Closure(typeof(Log), "defaultTrace", haxe.lang.Runtime.hash("defaultTrace"));

		public static void defaultTrace(object v, object infos)
		{
			string where = infos == null ? "" : haxe.lang.Runtime.toString(haxe.root.Reflect.field(infos, "fileName")) + ":" + haxe.lang.Runtime.toInt(haxe.root.Reflect.field(infos, "lineNumber")) + ": ";
			System.Console.WriteLine(where + haxe.lang.Runtime.stringify(v));
		}
	}
}
