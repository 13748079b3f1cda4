// Stands in for haxe.root.Std of the Haxe C# runtime.
using System;

namespace haxe.root
{
	public static class Std
	{
		private static readonly Random _random = new Random();

		public static string @string(object s)
		{
			return haxe.lang.Runtime.stringify(s);
		}

		/// <summary>The integer at the start of x (decimal, or hex after 0x), or null when there is none.</summary>
		public static object parseInt(string x)
		{
			if (x == null)
			{
				return null;
			}
			int i = 0;
			while (i < x.Length && char.IsWhiteSpace(x[i]))
			{
				i++;
			}
			bool negative = i < x.Length && x[i] == '-';
			if (i < x.Length && (x[i] == '-' || x[i] == '+'))
			{
				i++;
			}
			bool hex = i + 1 < x.Length && x[i] == '0' && (x[i + 1] == 'x' || x[i + 1] == 'X');
			if (hex)
			{
				i += 2;
			}
			int start = i;
			long value = 0;
			for (; i < x.Length; i++)
			{
				int digit = hex ? Uri.IsHexDigit(x[i]) ? Convert.ToInt32(x[i].ToString(), 16) : -1 : x[i] >= '0' && x[i] <= '9' ? x[i] - '0' : -1;
				if (digit < 0)
				{
					break;
				}
				value = unchecked(value * (hex ? 16 : 10) + digit);
			}
			if (i == start)
			{
				return null;
			}
			return unchecked((int)(negative ? -value : value));
		}

		public static int random(int x)
		{
			if (x <= 0)
			{
				return 0;
			}
			lock (_random)
			{
				return _random.Next(x);
			}
		}
	}
}
