// Stands in for haxe.lang.ParamEnum of the Haxe C# runtime: an enum value with parameters; two
// values are equal when their constructor and parameters are.
using System.Text;

namespace haxe.lang
{
	/// <summary>
	/// Equality compares type, index and each parameter via Runtime.eq; hashing uses only type and
	/// index, and getParams returns a copy.
	/// </summary>
	public class ParamEnum : Enum
	{
		public readonly object[] @params;

		public ParamEnum(int index, object[] @params) : base(index)
		{
			this.@params = @params;
		}

		public override haxe.root.Array getParams()
		{
			return @params == null ? new haxe.root.Array<object>() : new haxe.root.Array<object>((object[])@params.Clone());
		}

		public override bool Equals(object obj)
		{
			ParamEnum other = obj as ParamEnum;
			if (other == null || other.GetType() != GetType() || other.index != index)
			{
				return false;
			}
			int n = @params == null ? 0 : @params.Length;
			if ((other.@params == null ? 0 : other.@params.Length) != n)
			{
				return false;
			}
			for (int i = 0; i < n; i++)
			{
				if (!Runtime.eq(@params[i], other.@params[i]))
				{
					return false;
				}
			}
			return true;
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode() ^ index;
		}

		public override string ToString()
		{
			if (@params == null || @params.Length == 0)
			{
				return getTag();
			}
			StringBuilder sb = new StringBuilder(getTag()).Append('(');
			for (int i = 0; i < @params.Length; i++)
			{
				sb.Append(i > 0 ? "," : "").Append(Runtime.stringify(@params[i]));
			}
			return sb.Append(')').ToString();
		}
	}
}
