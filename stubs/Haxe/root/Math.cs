// Stands in for haxe.root.Math of the Haxe C# runtime.
namespace haxe.root
{
	public static class Math
	{
		public static readonly double NaN = double.NaN;

		/// <summary>Rounds to the nearest integer, halves upwards (as Haxe does: -0.5 gives 0).</summary>
		public static int round(double v)
		{
			return (int)System.Math.Floor(v + 0.5);
		}
	}
}
