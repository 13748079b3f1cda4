// Stands in for the Haxe Array of the Haxe C# runtime (haxe.root.Array): a growable list of values
// over a backing array __a of which the first length are in use.
using System;
using System.Text;

namespace haxe.root
{
	public class Array : haxe.lang.HxObject
	{
		public object[] __a;
		public int length;

		public Array()
		{
			__a = new object[0];
		}

		public Array(params object[] native)
		{
			__a = native;
			if (native.GetType() != typeof(object[]))
			{
				__a = new object[native.Length];
				System.Array.Copy(native, __a, native.Length);
			}
			length = native.Length;
		}

		public object this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		public object __get(int index)
		{
			return index >= 0 && index < length ? __a[index] : null;
		}

		/// <summary>
		/// A read without the bounds check, for indexes the caller knows are in the array.
		/// </summary>
		public object __unsafe_get(int index)
		{
			return __a[index];
		}

		public object __set(int index, object value)
		{
			if (index >= __a.Length)
			{
				System.Array.Resize(ref __a, System.Math.Max(index + 1, __a.Length * 2));
			}
			if (index >= length)
			{
				length = index + 1;
			}
			return __a[index] = value;
		}

		public int push(object x)
		{
			__set(length, x);
			return length;
		}

		public object pop()
		{
			if (length == 0)
			{
				return null;
			}
			object x = __a[--length];
			__a[length] = null;
			return x;
		}

		public object shift()
		{
			if (length == 0)
			{
				return null;
			}
			object x = __a[0];
			System.Array.Copy(__a, 1, __a, 0, length - 1);
			__a[--length] = null;
			return x;
		}

		public int indexOf(object x, object fromIndex)
		{
			int i = fromIndex == null ? 0 : haxe.lang.Runtime.toInt(fromIndex);
			if (i < 0)
			{
				i = System.Math.Max(0, length + i);
			}
			for (; i < length; i++)
			{
				if (haxe.lang.Runtime.eq(__a[i], x))
				{
					return i;
				}
			}
			return -1;
		}

		public bool remove(object x)
		{
			int i = indexOf(x, null);
			if (i < 0)
			{
				return false;
			}
			System.Array.Copy(__a, i + 1, __a, i, length - i - 1);
			__a[--length] = null;
			return true;
		}

		/// <summary>The items from pos to end (excluded); negative positions count from the end.</summary>
		public Array slice(int pos, object end)
		{
			int e = end == null ? length : haxe.lang.Runtime.toInt(end);
			pos = pos < 0 ? System.Math.Max(0, length + pos) : System.Math.Min(pos, length);
			e = e < 0 ? System.Math.Max(0, length + e) : System.Math.Min(e, length);
			object[] items = new object[System.Math.Max(0, e - pos)];
			System.Array.Copy(__a, pos, items, 0, items.Length);
			return new Array<object>(items);
		}

		public string join(string sep)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < length; i++)
			{
				sb.Append(i > 0 ? sep : "").Append(haxe.lang.Runtime.stringify(__a[i]));
			}
			return sb.ToString();
		}

		/// <summary>Sorts in place by a comparison function; items that compare equal keep their order.</summary>
		public void sort(haxe.lang.Function f)
		{
			object[] items = new object[length];
			System.Array.Copy(__a, items, length);
			int[] order = new int[length];
			for (int i = 0; i < length; i++)
			{
				order[i] = i;
			}
			System.Array.Sort(order, (x, y) =>
			{
				int c = haxe.lang.Runtime.toInt(f.__hx_invoke2_o(0.0, items[x], 0.0, items[y]));
				return c != 0 ? c : x.CompareTo(y);
			});
			for (int i = 0; i < length; i++)
			{
				__a[i] = items[order[i]];
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			if (field == "length")
			{
				return length;
			}
			return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
		}

		public override string ToString()
		{
			return "[" + join(",") + "]";
		}
	}
}
