// Stands in for haxe.lang.Closure of the Haxe C# runtime: a method bound to its object (or a
// static method of a type), called by name through the runtime.
namespace haxe.lang
{
	public class Closure : Function
	{
		private readonly object _obj;
		private readonly string _field;
		private readonly int _hash;

		public Closure(object obj, string field, int hash) : base(-1, -1)
		{
			_obj = obj;
			_field = field;
			_hash = hash;
		}

		public override object __hx_invokeDynamic(haxe.root.Array dynargs)
		{
			return Runtime.callField(_obj, _field, _hash, dynargs ?? new haxe.root.Array());
		}

		public override bool Equals(object obj)
		{
			Closure other = obj as Closure;
			return other != null && ReferenceEquals(other._obj, _obj) && other._field == _field;
		}

		public override int GetHashCode()
		{
			return (_obj == null ? 0 : _obj.GetHashCode()) ^ _hash;
		}
	}
}
