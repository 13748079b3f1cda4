// Stands in for haxe.lang.HxObject of the Haxe C# runtime: the base of generated classes. Its
// default lookups go through .NET reflection, so a generated override only handles its own fields.
using System.Reflection;

namespace haxe.lang
{
	/// <summary>
	/// Field reads and writes first look for a public member of that name and go through Runtime's
	/// slow path; otherwise they fall to the lookup methods, which throw or give null or
	/// Runtime.undefined. Deleting fails and no field names are listed here.
	/// </summary>
	public class HxObject : IHxObject
	{
		public HxObject()
		{
		}

		public HxObject(EmptyObject empty)
		{
		}

		public virtual bool __hx_deleteField(string field, int hash)
		{
			return false;
		}

		public virtual object __hx_lookupField(string field, int hash, bool throwErrors, bool isCheck)
		{
			if (isCheck)
			{
				return Runtime.undefined;
			}
			if (throwErrors)
			{
				throw HaxeException.wrap("Field not found: " + field);
			}
			return null;
		}

		public virtual double __hx_lookupField_f(string field, int hash, bool throwErrors)
		{
			return Runtime.toDouble(__hx_lookupField(field, hash, throwErrors, false));
		}

		public virtual object __hx_lookupSetField(string field, int hash, object value)
		{
			throw HaxeException.wrap("Cannot access field for writing: " + field);
		}

		public virtual double __hx_lookupSetField_f(string field, int hash, double value)
		{
			return Runtime.toDouble(__hx_lookupSetField(field, hash, value));
		}

		public virtual double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			return Runtime.toDouble(__hx_setField(field, hash, value, handleProperties));
		}

		public virtual object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			if (Member(field) != null)
			{
				return Runtime.slowSetField(this, field, value);
			}
			return __hx_lookupSetField(field, hash, value);
		}

		public virtual object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			if (Member(field) != null)
			{
				return Runtime.slowGetField(this, field, throwErrors);
			}
			return __hx_lookupField(field, hash, throwErrors, isCheck);
		}

		public virtual double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			return Runtime.toDouble(__hx_getField(field, hash, throwErrors, false, handleProperties));
		}

		public virtual object __hx_invokeField(string field, int hash, haxe.root.Array dynargs)
		{
			return Runtime.slowCallField(this, field, dynargs);
		}

		public virtual void __hx_getFields(haxe.root.Array baseArr)
		{
		}

		// A public field, property or method of this class by name, as reflection finds it.
		private MemberInfo Member(string field)
		{
			MemberInfo[] found = GetType().GetMember(field, BindingFlags.Public | BindingFlags.Instance);
			return found.Length > 0 ? found[0] : null;
		}
	}
}
