// Stands in for haxe.Unserializer of the Haxe C# runtime: reads back what haxe.Serializer wrote.
// Class instances are rebuilt without running their constructor body and get their public fields.
using System;
using System.Globalization;
using System.Reflection;

namespace haxe
{
	/// <summary>
	/// Reads one value from _buf, moving _pos past the text each case consumes; Read recurses for
	/// nested values until the closing h or g. Class instances get only public fields whose names
	/// match, with int and double swapped to fit the field's type.
	/// </summary>
	public class Unserializer
	{
		private readonly string _buf;
		private int _pos;

		private Unserializer(string buf)
		{
			_buf = buf;
		}

		public static object run(string v)
		{
			return new Unserializer(v).Read();
		}

		private int ReadInt()
		{
			int start = _pos;
			if (_buf[_pos] == '-')
			{
				_pos++;
			}
			while (_pos < _buf.Length && char.IsDigit(_buf[_pos]))
			{
				_pos++;
			}
			return int.Parse(_buf.Substring(start, _pos - start), CultureInfo.InvariantCulture);
		}

		private string ReadString()
		{
			if (_buf[_pos++] != 'y')
			{
				throw haxe.lang.HaxeException.wrap("Invalid string at " + (_pos - 1));
			}
			int len = ReadInt();
			_pos++;
			string s = Uri.UnescapeDataString(_buf.Substring(_pos, len));
			_pos += len;
			return s;
		}

		private static System.Type FindType(string name)
		{
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				System.Type t = assembly.GetType(name);
				if (t != null)
				{
					return t;
				}
			}
			throw haxe.lang.HaxeException.wrap("Class not found " + name);
		}

		private object Read()
		{
			char c = _buf[_pos++];
			switch (c)
			{
				case 'n': return null;
				case 't': return true;
				case 'f': return false;
				case 'z': return 0;
				case 'i': return ReadInt();
				case 'k': return double.NaN;
				case 'p': return double.PositiveInfinity;
				case 'm': return double.NegativeInfinity;
				case 'd':
				{
					int start = _pos;
					while (_pos < _buf.Length && "+-.0123456789eE".IndexOf(_buf[_pos]) >= 0)
					{
						_pos++;
					}
					return double.Parse(_buf.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture);
				}
				case 'y':
					_pos--;
					return ReadString();
				case 'a':
				{
					haxe.root.Array a = new haxe.root.Array<object>();
					while (_buf[_pos] != 'h')
					{
						a.push(Read());
					}
					_pos++;
					return a;
				}
				case 'b':
				{
					haxe.ds.StringMap m = new haxe.ds.StringMap();
					while (_buf[_pos] != 'h')
					{
						string key = ReadString();
						m.@set(key, Read());
					}
					_pos++;
					return m;
				}
				case 'q':
				{
					haxe.ds.IntMap m = new haxe.ds.IntMap();
					while (_buf[_pos] != 'h')
					{
						_pos++;
						int key = ReadInt();
						m.@set(key, Read());
					}
					_pos++;
					return m;
				}
				case 'o':
				{
					haxe.lang.DynamicObject o = new haxe.lang.DynamicObject();
					while (_buf[_pos] != 'g')
					{
						string name = ReadString();
						haxe.root.Reflect.setField(o, name, Read());
					}
					_pos++;
					return o;
				}
				case 'w':
				{
					System.Type t = FindType(ReadString());
					string tag = ReadString();
					_pos++;
					int n = ReadInt();
					object[] ps = new object[n];
					for (int i = 0; i < n; i++)
					{
						ps[i] = Read();
					}
					FieldInfo constant = t.GetField(tag, BindingFlags.Public | BindingFlags.Static);
					if (constant != null)
					{
						return constant.GetValue(null);
					}
					return t.GetMethod(tag, BindingFlags.Public | BindingFlags.Static).Invoke(null, ps);
				}
				case 'c':
				{
					System.Type t = FindType(ReadString());
					ConstructorInfo empty = t.GetConstructor(new[] { typeof(haxe.lang.EmptyObject) });
					object o = empty != null
						? empty.Invoke(new object[] { haxe.lang.EmptyObject.EMPTY })
						: System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
					while (_buf[_pos] != 'g')
					{
						string name = ReadString();
						object value = Read();
						FieldInfo f = t.GetField(name, BindingFlags.Public | BindingFlags.Instance);
						if (f != null)
						{
							f.SetValue(o, value is int && f.FieldType == typeof(double) ? (double)(int)value : value is double && f.FieldType == typeof(int) ? (int)(double)value : value);
						}
					}
					_pos++;
					return o;
				}
				// Unlike haxe.Unserializer, the u, R, r and j codes end here with an error.
				default:
					throw haxe.lang.HaxeException.wrap("Invalid char " + c + " at position " + (_pos - 1));
			}
		}
	}
}
