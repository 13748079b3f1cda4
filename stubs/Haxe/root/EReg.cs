// Stands in for haxe.root.EReg of the Haxe C# runtime: a regular expression with Haxe options
// (i: ignore case, m: multiline, g: global) over System.Text.RegularExpressions.
using System.Text.RegularExpressions;

namespace haxe.root
{
	public class EReg
	{
		private readonly Regex _regex;
		private Match _match;

		public EReg(string r, string opt)
		{
			RegexOptions options = RegexOptions.None;
			if (opt.Contains("i"))
			{
				options |= RegexOptions.IgnoreCase;
			}
			if (opt.Contains("m"))
			{
				options |= RegexOptions.Multiline;
			}
			_regex = new Regex(r, options);
		}

		public bool match(string s)
		{
			_match = _regex.Match(s);
			return _match.Success;
		}

		/// <summary>The text of group n of the last match, or null when the group took no part.</summary>
		public string matched(int n)
		{
			if (_match == null || !_match.Success || n < 0 || n >= _match.Groups.Count)
			{
				throw haxe.lang.HaxeException.wrap("EReg::matched");
			}
			Group g = _match.Groups[n];
			return g.Success ? g.Value : null;
		}
	}
}
