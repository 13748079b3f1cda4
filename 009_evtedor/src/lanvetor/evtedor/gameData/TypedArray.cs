using System;

namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Typed copies of the loose arrays the state holds (a battle report's squads, the player's
	/// prizes), one converted element for each element of the source.
	/// </summary>
	public static class TypedArray
	{
		public static T[] Of<T>(object source, Func<object, T> convert)
		{
			haxe.root.Array array = (haxe.root.Array)source;
			T[] result = new T[array.length];
			for (int i = 0; i < array.length; i++)
			{
				result[i] = convert(array[i]);
			}
			return result;
		}
	}
}
