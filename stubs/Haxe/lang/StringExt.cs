// Stands in for haxe.lang.StringExt of the Haxe C# runtime: Haxe String methods on .NET strings.
using System;

namespace haxe.lang
{
	public static class StringExt
	{
		public static haxe.root.Array split(string me, string delimiter)
		{
			string[] parts = delimiter.Length == 0 ? ToChars(me) : me.Split(new[] { delimiter }, StringSplitOptions.None);
			return new haxe.root.Array<object>(parts);
		}

		private static string[] ToChars(string s)
		{
			string[] chars = new string[s.Length];
			for (int i = 0; i < s.Length; i++)
			{
				chars[i] = s[i].ToString();
			}
			return chars;
		}

		/// <summary>Haxe substr: a negative pos counts from the end; a missing len runs to the end.</summary>
		public static string substr(string me, int pos, object len)
		{
			int n = len == null ? me.Length : Runtime.toInt(len);
			if (pos < 0)
			{
				pos = Math.Max(0, me.Length + pos);
			}
			if (n < 0)
			{
				n = Math.Max(0, me.Length + n - pos);
			}
			if (pos >= me.Length || n == 0)
			{
				return "";
			}
			return me.Substring(pos, Math.Min(n, me.Length - pos));
		}

		public static int lastIndexOf(string me, string str, object startIndex)
		{
			int start = startIndex == null ? me.Length : Math.Min(Runtime.toInt(startIndex), me.Length);
			for (int i = Math.Min(start, me.Length - str.Length); i >= 0; i--)
			{
				if (string.CompareOrdinal(me, i, str, 0, str.Length) == 0)
				{
					return i;
				}
			}
			return -1;
		}
	}
}
