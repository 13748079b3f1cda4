// Stands in for haxe.Serializer of the Haxe C# runtime: writes values as text that
// haxe.Unserializer reads back (null n, true t, false f, ints z/i, floats d/k/p/m, strings y,
// arrays a..h, anonymous objects o..g, class instances c..g, enums w, StringMap b..h, IntMap q..h).
using System;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace haxe
{
	/// <summary>
	/// Chooses a format by runtime type and recurses into _buf; run uses a fresh instance per
	/// value. Unlike haxe.Serializer, it caches no strings, so a repeated string is written in
	/// full, never as an R reference.
	/// </summary>
	public class Serializer
	{
		protected readonly StringBuilder _buf = new StringBuilder();

		public static string run(object v)
		{
			Serializer s = new Serializer();
			s.serialize(v);
			return s.toString();
		}

		public string toString()
		{
			return _buf.ToString();
		}

		public override string ToString()
		{
			return toString();
		}

		protected void serializeString(string s)
		{
			string escaped = Uri.EscapeDataString(s);
			_buf.Append('y').Append(escaped.Length).Append(':').Append(escaped);
		}

		public virtual void serialize(object v)
		{
			if (v == null)
			{
				_buf.Append('n');
			}
			else if (v is bool)
			{
				_buf.Append((bool)v ? 't' : 'f');
			}
			else if (v is int)
			{
				int i = (int)v;
				_buf.Append(i == 0 ? "z" : "i" + i.ToString(CultureInfo.InvariantCulture));
			}
			else if (v is double || v is float)
			{
				double d = Convert.ToDouble(v, CultureInfo.InvariantCulture);
				_buf.Append(double.IsNaN(d) ? "k" : double.IsPositiveInfinity(d) ? "p" : double.IsNegativeInfinity(d) ? "m" : "d" + d.ToString("R", CultureInfo.InvariantCulture));
			}
			else if (v is string)
			{
				serializeString((string)v);
			}
			else if (v is haxe.root.Array)
			{
				haxe.root.Array a = (haxe.root.Array)v;
				_buf.Append('a');
				for (int i = 0; i < a.length; i++)
				{
					// Each null element becomes n; haxe.Serializer packs runs of nulls as u with a
					// count.
					serialize(a.__get(i));
				}
				_buf.Append('h');
			}
			else if (v is haxe.ds.StringMap)
			{
				_buf.Append('b');
				object keys = ((haxe.ds.StringMap)v).keys();
				while (haxe.lang.Runtime.toBool(haxe.lang.Runtime.slowCallField(keys, "hasNext", null)))
				{
					string key = (string)haxe.lang.Runtime.slowCallField(keys, "next", null);
					serializeString(key);
					serialize(((haxe.ds.StringMap)v).@get(key));
				}
				_buf.Append('h');
			}
			else if (v is haxe.ds.IntMap)
			{
				_buf.Append('q');
				haxe.ds._IntMap.IntMapKeyIterator keys = (haxe.ds._IntMap.IntMapKeyIterator)((haxe.ds.IntMap)v).keys();
				while (keys.hasNext())
				{
					int key = keys.next();
					_buf.Append(':').Append(key.ToString(CultureInfo.InvariantCulture));
					serialize(((haxe.ds.IntMap)v).@get(key));
				}
				_buf.Append('h');
			}
			else if (v is haxe.lang.DynamicObject)
			{
				_buf.Append('o');
				haxe.root.Array<string> names = haxe.root.Reflect.fields(v);
				for (int i = 0; i < names.length; i++)
				{
					serializeString(names[i]);
					serialize(haxe.root.Reflect.field(v, names[i]));
				}
				_buf.Append('g');
			}
			else if (v is haxe.lang.Enum)
			{
				haxe.lang.Enum e = (haxe.lang.Enum)v;
				haxe.root.Array ps = e.getParams();
				_buf.Append('w');
				serializeString(v.GetType().FullName);
				serializeString(e.getTag());
				_buf.Append(':').Append(ps.length);
				for (int i = 0; i < ps.length; i++)
				{
					serialize(ps.__get(i));
				}
			}
			else
			{
				_buf.Append('c');
				serializeString(v.GetType().FullName);
				foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					serializeString(f.Name);
					serialize(f.GetValue(v));
				}
				_buf.Append('g');
			}
		}
	}
}
