// Stands in for the typed Haxe Array<T> of the Haxe C# runtime: the same list as haxe.root.Array,
// with items read and written as T.
namespace haxe.root
{
	public class Array<T> : Array
	{
		public Array()
		{
		}

		public Array(T[] native) : base(Box(native))
		{
		}

		private static object[] Box(T[] native)
		{
			object[] items = new object[native.Length];
			System.Array.Copy(native, items, native.Length);
			return items;
		}

		public new T this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		public new T __get(int index)
		{
			object x = base.__get(index);
			return x == null ? default(T) : (T)x;
		}

		public T __set(int index, T value)
		{
			base.__set(index, value);
			return value;
		}

		public int push(T x)
		{
			return base.push(x);
		}

		public new T pop()
		{
			object x = base.pop();
			return x == null ? default(T) : (T)x;
		}

		public new T shift()
		{
			object x = base.shift();
			return x == null ? default(T) : (T)x;
		}

		public int indexOf(T x, object fromIndex)
		{
			return base.indexOf(x, fromIndex);
		}

		public new Array<T> slice(int pos, object end)
		{
			return __hx_cast<T>(base.slice(pos, end));
		}

		/// <summary>The same array typed as Array&lt;U&gt;, or a typed copy of its items.</summary>
		public static Array<U> __hx_cast<U>(Array me)
		{
			if (me == null)
			{
				return null;
			}
			Array<U> typed = me as Array<U>;
			if (typed != null)
			{
				return typed;
			}
			typed = new Array<U>();
			typed.__a = (object[])me.__a.Clone();
			typed.length = me.length;
			return typed;
		}

		public static implicit operator Array<object>(Array<T> me)
		{
			return Array<object>.__hx_cast<object>(me);
		}
	}
}
