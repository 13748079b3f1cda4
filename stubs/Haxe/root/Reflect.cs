// Stands in for haxe.root.Reflect of the Haxe C# runtime: field access by name on anonymous
// objects, generated classes and plain .NET objects.
using System.Reflection;

namespace haxe.root
{
	public static class Reflect
	{
		public static bool hasField(object o, string field)
		{
			haxe.lang.IHxObject hx = o as haxe.lang.IHxObject;
			if (hx != null)
			{
				return hx.__hx_getField(field, haxe.lang.Runtime.hash(field), false, true, false) != haxe.lang.Runtime.undefined;
			}
			return o != null && o.GetType().GetMember(field, BindingFlags.Public | BindingFlags.Instance).Length > 0;
		}

		public static object field(object o, string field)
		{
			if (o == null)
			{
				return null;
			}
			return haxe.lang.Runtime.getField(o, field, haxe.lang.Runtime.hash(field), false);
		}

		public static void setField(object o, string field, object value)
		{
			haxe.lang.Runtime.setField(o, field, haxe.lang.Runtime.hash(field), value);
		}

		public static bool deleteField(object o, string field)
		{
			haxe.lang.IHxObject hx = o as haxe.lang.IHxObject;
			return hx != null && hx.__hx_deleteField(field, haxe.lang.Runtime.hash(field));
		}

		/// <summary>The field names of an object: those it reports itself, or the public fields and properties of a plain object.</summary>
		public static Array<string> fields(object o)
		{
			Array<string> names = new Array<string>();
			haxe.lang.IHxObject hx = o as haxe.lang.IHxObject;
			if (hx != null)
			{
				hx.__hx_getFields(names);
			}
			else if (o != null)
			{
				foreach (MemberInfo m in o.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance))
				{
					if (m is FieldInfo || m is PropertyInfo && ((PropertyInfo)m).GetIndexParameters().Length == 0)
					{
						names.push(m.Name);
					}
				}
			}
			return names;
		}

		public static int compare(object a, object b)
		{
			return haxe.lang.Runtime.compare(a, b);
		}
	}
}
