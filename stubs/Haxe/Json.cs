// Stands in for haxe.Json of the Haxe C# runtime: JSON text to Haxe values (objects as
// DynamicObject, arrays as haxe.root.Array, whole numbers that fit as int, others as double) and back.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace haxe
{
	/// <summary>
	/// Parses by recursive descent over one shared position, skipping whitespace before each token
	/// and throwing through HaxeException.wrap on leftover or missing characters; a number tries
	/// int first, then double. Writing recurses the same way: Haxe objects give their fields
	/// through Reflect, other objects their public fields and properties, and a non-null space puts
	/// each element on its own line, indented one step deeper.
	/// </summary>
	public static class Json
	{
		public static object parse(string text)
		{
			int pos = 0;
			object value = ParseValue(text, ref pos);
			SkipSpace(text, ref pos);
			if (pos != text.Length)
			{
				throw haxe.lang.HaxeException.wrap("Invalid char " + text[pos] + " at position " + pos);
			}
			return value;
		}

		private static void SkipSpace(string s, ref int pos)
		{
			while (pos < s.Length && char.IsWhiteSpace(s[pos]))
			{
				pos++;
			}
		}

		private static object ParseValue(string s, ref int pos)
		{
			SkipSpace(s, ref pos);
			if (pos >= s.Length)
			{
				throw haxe.lang.HaxeException.wrap("Unexpected end of JSON");
			}
			char c = s[pos];
			if (c == '{')
			{
				pos++;
				haxe.lang.DynamicObject obj = new haxe.lang.DynamicObject();
				SkipSpace(s, ref pos);
				if (s[pos] == '}')
				{
					pos++;
					return obj;
				}
				while (true)
				{
					SkipSpace(s, ref pos);
					string name = ParseString(s, ref pos);
					SkipSpace(s, ref pos);
					Expect(s, ref pos, ':');
					object value = ParseValue(s, ref pos);
					obj.__hx_setField(name, haxe.lang.Runtime.hash(name), value, false);
					SkipSpace(s, ref pos);
					if (s[pos] == ',')
					{
						pos++;
						continue;
					}
					Expect(s, ref pos, '}');
					return obj;
				}
			}
			if (c == '[')
			{
				pos++;
				haxe.root.Array arr = new haxe.root.Array<object>();
				SkipSpace(s, ref pos);
				if (s[pos] == ']')
				{
					pos++;
					return arr;
				}
				while (true)
				{
					arr.push(ParseValue(s, ref pos));
					SkipSpace(s, ref pos);
					if (s[pos] == ',')
					{
						pos++;
						continue;
					}
					Expect(s, ref pos, ']');
					return arr;
				}
			}
			if (c == '"')
			{
				return ParseString(s, ref pos);
			}
			if (Word(s, ref pos, "true"))
			{
				return true;
			}
			if (Word(s, ref pos, "false"))
			{
				return false;
			}
			if (Word(s, ref pos, "null"))
			{
				return null;
			}
			int start = pos;
			while (pos < s.Length && "+-0123456789.eE".IndexOf(s[pos]) >= 0)
			{
				pos++;
			}
			string number = s.Substring(start, pos - start);
			int i;
			if (int.TryParse(number, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
			{
				return i;
			}
			double d;
			if (double.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return d;
			}
			throw haxe.lang.HaxeException.wrap("Invalid char " + c + " at position " + start);
		}

		private static bool Word(string s, ref int pos, string word)
		{
			if (string.CompareOrdinal(s, pos, word, 0, word.Length) != 0)
			{
				return false;
			}
			pos += word.Length;
			return true;
		}

		private static void Expect(string s, ref int pos, char c)
		{
			if (pos >= s.Length || s[pos] != c)
			{
				throw haxe.lang.HaxeException.wrap("Expected " + c + " at position " + pos);
			}
			pos++;
		}

		private static string ParseString(string s, ref int pos)
		{
			Expect(s, ref pos, '"');
			StringBuilder sb = new StringBuilder();
			while (s[pos] != '"')
			{
				char c = s[pos++];
				if (c != '\\')
				{
					sb.Append(c);
					continue;
				}
				c = s[pos++];
				switch (c)
				{
					case 'n': sb.Append('\n'); break;
					case 'r': sb.Append('\r'); break;
					case 't': sb.Append('\t'); break;
					case 'b': sb.Append('\b'); break;
					case 'f': sb.Append('\f'); break;
					case 'u':
						sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
						pos += 4;
						break;
					default: sb.Append(c); break;
				}
			}
			pos++;
			return sb.ToString();
		}

		/// <summary>JSON text of a value; space, when given, indents nested values. The replacer is not used by the game.</summary>
		public static string stringify(object value, haxe.lang.Function replacer, string space)
		{
			// The replacer argument is ignored here, whereas haxe.Json.stringify calls it on each
			// key and value before writing.
			StringBuilder sb = new StringBuilder();
			Write(sb, value, space, "");
			return sb.ToString();
		}

		private static void Write(StringBuilder sb, object value, string space, string indent)
		{
			if (value == null || value is haxe.lang.Function)
			{
				sb.Append("null");
				return;
			}
			string s = value as string;
			if (s != null)
			{
				WriteString(sb, s);
				return;
			}
			if (value is bool || value is int || value is long)
			{
				sb.Append(haxe.lang.Runtime.stringify(value));
				return;
			}
			if (value is double || value is float)
			{
				double d = System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
				sb.Append(double.IsNaN(d) || double.IsInfinity(d) ? "null" : haxe.lang.Runtime.stringify(d));
				return;
			}
			string inner = space == null ? null : indent + space;
			haxe.root.Array arr = value as haxe.root.Array;
			if (arr != null)
			{
				sb.Append('[');
				for (int i = 0; i < arr.length; i++)
				{
					sb.Append(i > 0 ? "," : "");
					NewLine(sb, inner);
					Write(sb, arr.__get(i), space, inner);
				}
				if (arr.length > 0)
				{
					NewLine(sb, inner == null ? null : indent);
				}
				sb.Append(']');
				return;
			}
			List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();
			if (value is haxe.lang.IHxObject)
			{
				haxe.root.Array<string> names = haxe.root.Reflect.fields(value);
				for (int i = 0; i < names.length; i++)
				{
					fields.Add(new KeyValuePair<string, object>(names[i], haxe.root.Reflect.field(value, names[i])));
				}
			}
			else
			{
				foreach (MemberInfo m in value.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
				{
					if (m is FieldInfo)
					{
						fields.Add(new KeyValuePair<string, object>(m.Name, ((FieldInfo)m).GetValue(value)));
					}
					else if (m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0)
					{
						fields.Add(new KeyValuePair<string, object>(m.Name, ((PropertyInfo)m).GetValue(value, null)));
					}
				}
			}
			sb.Append('{');
			for (int i = 0; i < fields.Count; i++)
			{
				sb.Append(i > 0 ? "," : "");
				NewLine(sb, inner);
				WriteString(sb, fields[i].Key);
				sb.Append(space == null ? ":" : ": ");
				Write(sb, fields[i].Value, space, inner);
			}
			if (fields.Count > 0)
			{
				NewLine(sb, inner == null ? null : indent);
			}
			sb.Append('}');
		}

		private static void NewLine(StringBuilder sb, string indent)
		{
			if (indent != null)
			{
				sb.Append('\n').Append(indent);
			}
		}

		private static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ')
						{
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						}
						else
						{
							sb.Append(c);
						}
						break;
				}
			}
			sb.Append('"');
		}
	}
}
