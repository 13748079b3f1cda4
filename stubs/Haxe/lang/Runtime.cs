// Stands in for haxe.lang.Runtime of the Haxe C# runtime: dynamic field access, calls, casts and
// comparisons that the generated code uses. Objects that are not IHxObject (or whose generated
// lookup doesn't know the field) are read through .NET reflection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace haxe.lang
{
	public static class Runtime
	{
		/// <summary>The marker for an argument or field that is absent.</summary>
		public static readonly object undefined = new object();

		private static readonly Dictionary<int, string> _names = new Dictionary<int, string>();
		private static readonly HashSet<Assembly> _scanned = new HashSet<Assembly>();
		// Field names of the program's anonymous objects that its C# output keeps as a hash only, with
		// no member or literal of that name (Haxe's generated field lookup table lists them).
		private static readonly string[] _hashOnlyNames = { "newRequest", "targetLevel" };

		/// <summary>The field hash the generated code passes beside each name.</summary>
		internal static int hash(string s)
		{
			int h = 0;
			foreach (char c in s)
			{
				h = unchecked(h * 223 + c);
			}
			h &= 0x7fffffff;
			lock (_names)
			{
				if (!_names.ContainsKey(h))
				{
					_names[h] = s;
				}
			}
			return h;
		}

		/// <summary>The name behind a hash: names seen so far, else the string literals and the member and parameter
		/// names of the loaded assemblies' types, as Haxe's own field lookup knows every field name of the program
		/// (the generated code builds anonymous objects from hashes alone).</summary>
		internal static string nameOf(int h)
		{
			string name;
			lock (_names)
			{
				if (_names.TryGetValue(h, out name))
				{
					return name;
				}
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					if (_scanned.Add(assembly))
					{
						ScanLiterals(assembly);
						ScanMembers(assembly);
					}
				}
				foreach (string hashOnly in _hashOnlyNames)
				{
					AddName(hashOnly);
				}
				return _names.TryGetValue(h, out name) ? name : null;
			}
		}

		// The names of the types' fields, properties and methods and of the methods' parameters.
		private static void ScanMembers(Assembly assembly)
		{
			if (assembly.IsDynamic || assembly.FullName.StartsWith("System", StringComparison.Ordinal) || assembly.FullName.StartsWith("Microsoft", StringComparison.Ordinal))
			{
				return;
			}
			Type[] types;
			try
			{
				types = assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				types = e.Types;
			}
			const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
			foreach (Type type in types)
			{
				if (type == null)
				{
					continue;
				}
				foreach (MemberInfo member in type.GetMembers(all))
				{
					AddName(member.Name);
					MethodBase method = member as MethodBase;
					if (method != null)
					{
						foreach (ParameterInfo parameter in method.GetParameters())
						{
							AddName(parameter.Name);
						}
					}
				}
			}
		}

		private static void AddName(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return;
			}
			int h = 0;
			foreach (char c in s)
			{
				h = unchecked(h * 223 + c);
			}
			h &= 0x7fffffff;
			if (!_names.ContainsKey(h))
			{
				_names[h] = s;
			}
		}

		// Walks the assembly's user-string heap: each entry is a compressed byte length, UTF-16 text and one flag byte.
		private static void ScanLiterals(Assembly assembly)
		{
			if (assembly.IsDynamic || assembly.FullName.StartsWith("System", StringComparison.Ordinal) || assembly.FullName.StartsWith("Microsoft", StringComparison.Ordinal))
			{
				return;
			}
			Module module = assembly.ManifestModule;
			int offset = 1;
			while (offset < 0xffffff)
			{
				string s;
				try
				{
					s = module.ResolveString(0x70000000 | offset);
				}
				catch (Exception)
				{
					return;
				}
				int bytes = s.Length * 2 + 1;
				offset += (bytes < 0x80 ? 1 : bytes < 0x4000 ? 2 : 4) + bytes;
				if (s.Length < 64)
				{
					AddName(s);
				}
			}
		}

		#region fields

		public static object getField(object obj, string field, int fieldHash, bool throwErrors)
		{
			if (obj == null && !throwErrors)
			{
				return null;
			}
			IHxObject hx = obj as IHxObject;
			if (hx != null)
			{
				return hx.__hx_getField(field, fieldHash, throwErrors, false, false);
			}
			return slowGetField(obj, field, throwErrors);
		}

		public static double getField_f(object obj, string field, int fieldHash, bool throwErrors)
		{
			if (obj == null && !throwErrors)
			{
				return 0.0;
			}
			IHxObject hx = obj as IHxObject;
			if (hx != null)
			{
				return hx.__hx_getField_f(field, fieldHash, throwErrors, false);
			}
			return toDouble(slowGetField(obj, field, throwErrors));
		}

		public static object setField(object obj, string field, int fieldHash, object value)
		{
			IHxObject hx = obj as IHxObject;
			if (hx != null)
			{
				return hx.__hx_setField(field, fieldHash, value, false);
			}
			return slowSetField(obj, field, value);
		}

		public static double setField_f(object obj, string field, int fieldHash, double value)
		{
			IHxObject hx = obj as IHxObject;
			if (hx != null)
			{
				return hx.__hx_setField_f(field, fieldHash, value, false);
			}
			slowSetField(obj, field, value);
			return value;
		}

		/// <summary>Reads a field, a property or a method (as a closure) of a plain .NET object or type by name.</summary>
		internal static object slowGetField(object obj, string field, bool throwErrors)
		{
			if (obj == null)
			{
				throw HaxeException.wrap("Invalid field access on null: " + field);
			}
			Type t = obj as Type;
			object target = t == null ? obj : null;
			if (t == null)
			{
				t = obj.GetType();
			}
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			FieldInfo fi = FindField(t, field, flags);
			if (fi != null)
			{
				return fi.GetValue(target);
			}
			PropertyInfo pi = FindProperty(t, field, flags);
			if (pi != null)
			{
				return pi.GetValue(target, null);
			}
			if (HasMethod(t, field, flags | BindingFlags.FlattenHierarchy))
			{
				return new Closure(obj, field, hash(field));
			}
			if (obj is string && field == "length")
			{
				return ((string)obj).Length;
			}
			if (throwErrors)
			{
				throw HaxeException.wrap("Field not found: " + field);
			}
			return null;
		}

		// The most derived field or property of that name (a member hidden with new is not ambiguous here).
		private static FieldInfo FindField(Type t, string name, BindingFlags flags)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, flags | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					return f;
				}
			}
			return null;
		}

		private static PropertyInfo FindProperty(Type t, string name, BindingFlags flags)
		{
			for (; t != null; t = t.BaseType)
			{
				foreach (PropertyInfo p in t.GetProperties(flags | BindingFlags.DeclaredOnly))
				{
					if (p.Name == name && p.GetIndexParameters().Length == 0)
					{
						return p;
					}
				}
			}
			return null;
		}

		private static bool HasMethod(Type t, string name, BindingFlags flags)
		{
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				if (m.Name == name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Writes a field or property of a plain .NET object by name.</summary>
		internal static object slowSetField(object obj, string field, object value)
		{
			if (obj == null)
			{
				throw HaxeException.wrap("Invalid field access on null: " + field);
			}
			Type t = obj as Type;
			object target = t == null ? obj : null;
			if (t == null)
			{
				t = obj.GetType();
			}
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance);
			FieldInfo fi = FindField(t, field, flags);
			if (fi != null)
			{
				fi.SetValue(target, Convert(value, fi.FieldType));
				return value;
			}
			PropertyInfo pi = FindProperty(t, field, flags);
			if (pi != null && pi.CanWrite)
			{
				pi.SetValue(target, Convert(value, pi.PropertyType), null);
				return value;
			}
			throw HaxeException.wrap("Field not found: " + field);
		}

		#endregion

		#region calls

		public static object callField(object obj, string field, int fieldHash, haxe.root.Array args)
		{
			IHxObject hx = obj as IHxObject;
			if (hx != null)
			{
				return hx.__hx_invokeField(field, fieldHash, args);
			}
			return slowCallField(obj, field, args);
		}

		/// <summary>Calls a method of a plain .NET object (or a static one of a type) by name, matching the argument count.</summary>
		public static object slowCallField(object obj, string field, haxe.root.Array args)
		{
			if (obj == null)
			{
				throw HaxeException.wrap("Invalid call on null: " + field);
			}
			Type t = obj as Type;
			object target = t == null ? obj : null;
			if (t == null)
			{
				t = obj.GetType();
			}
			int count = args == null ? 0 : args.length;
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | (target == null ? BindingFlags.Static : BindingFlags.Instance) | BindingFlags.FlattenHierarchy;
			foreach (MethodInfo m in t.GetMethods(flags))
			{
				if (m.Name != field)
				{
					continue;
				}
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length < count)
				{
					continue;
				}
				object[] values = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					values[i] = i < count ? Convert(args.__get(i), ps[i].ParameterType) : (ps[i].HasDefaultValue ? ps[i].DefaultValue : null);
				}
				try
				{
					return m.Invoke(target, values);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			IHxObject hx = obj as IHxObject;
			object value = hx != null && !(obj is Type) ? hx.__hx_getField(field, hash(field), false, false, false) : slowGetField(obj, field, false);
			Function func = value as Function;
			if (func != null && !func.Equals(new Closure(obj, field, 0)))
			{
				return func.__hx_invokeDynamic(args);
			}
			Delegate del = value as Delegate;
			if (del != null)
			{
				return del.DynamicInvoke(args == null ? new object[0] : Native(args));
			}
			throw HaxeException.wrap("Method not found: " + field);
		}

		private static object[] Native(haxe.root.Array args)
		{
			object[] values = new object[args.length];
			System.Array.Copy(args.__a, values, args.length);
			return values;
		}

		// Fits a dynamic value to a .NET parameter or field type (numbers of another kind, nulls of value types).
		private static object Convert(object value, Type type)
		{
			if (value == null)
			{
				return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			Type under = Nullable.GetUnderlyingType(type) ?? type;
			if (under == typeof(int))
			{
				return toInt(value);
			}
			if (under == typeof(double))
			{
				return toDouble(value);
			}
			if (under == typeof(bool))
			{
				return toBool(value);
			}
			if (under == typeof(string))
			{
				return toString(value);
			}
			if (value is IConvertible && under.IsPrimitive)
			{
				return System.Convert.ChangeType(value, under, CultureInfo.InvariantCulture);
			}
			return value;
		}

		#endregion

		#region casts

		public static string toString(object obj)
		{
			if (obj == null)
			{
				return null;
			}
			string s = obj as string;
			if (s != null)
			{
				return s;
			}
			return stringify(obj);
		}

		/// <summary>The Haxe text of a value: numbers without a trailing ".0", booleans in lower case, null as "null".</summary>
		internal static string stringify(object obj)
		{
			if (obj == null)
			{
				return "null";
			}
			if (obj is bool)
			{
				return (bool)obj ? "true" : "false";
			}
			if (obj is double || obj is float)
			{
				double d = System.Convert.ToDouble(obj, CultureInfo.InvariantCulture);
				if (double.IsNaN(d))
				{
					return "NaN";
				}
				if (double.IsPositiveInfinity(d))
				{
					return "Infinity";
				}
				if (double.IsNegativeInfinity(d))
				{
					return "-Infinity";
				}
				return d.ToString("R", CultureInfo.InvariantCulture);
			}
			IFormattable f = obj as IFormattable;
			if (f != null)
			{
				return f.ToString(null, CultureInfo.InvariantCulture);
			}
			return obj.ToString();
		}

		public static int toInt(object obj)
		{
			if (obj == null)
			{
				return 0;
			}
			if (obj is int)
			{
				return (int)obj;
			}
			if (obj is double)
			{
				return unchecked((int)(double)obj);
			}
			string s = obj as string;
			if (s != null)
			{
				return toInt(haxe.root.Std.parseInt(s));
			}
			return unchecked((int)System.Convert.ToDouble(obj, CultureInfo.InvariantCulture));
		}

		public static double toDouble(object obj)
		{
			if (obj == null)
			{
				return 0.0;
			}
			if (obj is double)
			{
				return (double)obj;
			}
			if (obj is int)
			{
				return (int)obj;
			}
			string s = obj as string;
			if (s != null)
			{
				double d;
				return double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
			}
			return System.Convert.ToDouble(obj, CultureInfo.InvariantCulture);
		}

		public static bool toBool(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (obj is bool)
			{
				return (bool)obj;
			}
			return System.Convert.ToBoolean(obj, CultureInfo.InvariantCulture);
		}

		#endregion

		#region comparisons

		private static bool isNumber(object obj)
		{
			return obj is int || obj is double || obj is float || obj is long || obj is short || obj is byte || obj is uint;
		}

		public static bool eq(object a, object b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (isNumber(a) && isNumber(b))
			{
				return toDouble(a) == toDouble(b);
			}
			return a.Equals(b);
		}

		public static bool refEq(object a, object b)
		{
			return eq(a, b);
		}

		public static int compare(object a, object b)
		{
			if (isNumber(a) && isNumber(b))
			{
				double da = toDouble(a);
				double db = toDouble(b);
				return da < db ? -1 : da > db ? 1 : 0;
			}
			string sa = a as string;
			string sb = b as string;
			if (sa != null && sb != null)
			{
				return string.CompareOrdinal(sa, sb);
			}
			IComparable ca = a as IComparable;
			if (ca != null && b != null)
			{
				return ca.CompareTo(b);
			}
			throw HaxeException.wrap("Cannot compare " + stringify(a) + " and " + stringify(b));
		}

		public static string concat(object a, object b)
		{
			return stringify(a) + stringify(b);
		}

		#endregion
	}
}
