// Stands in for haxe.lang.Function of the Haxe C# runtime: a callable value. Arguments come in
// pairs (a double and an object; the object is Runtime.undefined when the double carries the value).
// type 0 functions return objects, type 1 return doubles; each kind falls back on the other.
namespace haxe.lang
{
	/// <summary>
	/// Each typed invoke method wraps its arguments into an array for __hx_invokeDynamic, which
	/// unwraps up to three of them into the object-typed methods; a type 1 function first routes
	/// object calls to the double ones. The two sides call one another, so a subclass overrides one
	/// of them to end the chain.
	/// </summary>
	public class Function
	{
		private readonly int _arity;
		private readonly int _type;

		public Function(int arity, int type)
		{
			_arity = arity;
			_type = type;
		}

		private static object Arg(double f, object d)
		{
			return d == Runtime.undefined ? (object)f : d;
		}

		public virtual object __hx_invokeDynamic(haxe.root.Array dynargs)
		{
			int n = dynargs == null ? 0 : dynargs.length;
			switch (n)
			{
				case 0:
					return __hx_invoke0_o();
				case 1:
					return __hx_invoke1_o(0.0, dynargs.__get(0));
				case 2:
					return __hx_invoke2_o(0.0, dynargs.__get(0), 0.0, dynargs.__get(1));
				case 3:
					return __hx_invoke3_o(0.0, dynargs.__get(0), 0.0, dynargs.__get(1), 0.0, dynargs.__get(2));
				default:
					throw HaxeException.wrap("Too many arguments");
			}
		}

		public virtual object __hx_invoke0_o()
		{
			if (_type == 1)
			{
				return __hx_invoke0_f();
			}
			return __hx_invokeDynamic(new haxe.root.Array(new object[0]));
		}

		public virtual double __hx_invoke0_f()
		{
			if (_type == 1)
			{
				return Runtime.toDouble(__hx_invokeDynamic(new haxe.root.Array(new object[0])));
			}
			return Runtime.toDouble(__hx_invoke0_o());
		}

		public virtual object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			if (_type == 1)
			{
				return __hx_invoke1_f(__fn_float1, __fn_dyn1);
			}
			return __hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1) }));
		}

		public virtual double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			if (_type == 1)
			{
				return Runtime.toDouble(__hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1) })));
			}
			return Runtime.toDouble(__hx_invoke1_o(__fn_float1, __fn_dyn1));
		}

		public virtual object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			if (_type == 1)
			{
				return __hx_invoke2_f(__fn_float1, __fn_dyn1, __fn_float2, __fn_dyn2);
			}
			return __hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1), Arg(__fn_float2, __fn_dyn2) }));
		}

		public virtual double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2)
		{
			if (_type == 1)
			{
				return Runtime.toDouble(__hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1), Arg(__fn_float2, __fn_dyn2) })));
			}
			return Runtime.toDouble(__hx_invoke2_o(__fn_float1, __fn_dyn1, __fn_float2, __fn_dyn2));
		}

		public virtual object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3)
		{
			if (_type == 1)
			{
				return __hx_invoke3_f(__fn_float1, __fn_dyn1, __fn_float2, __fn_dyn2, __fn_float3, __fn_dyn3);
			}
			return __hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1), Arg(__fn_float2, __fn_dyn2), Arg(__fn_float3, __fn_dyn3) }));
		}

		public virtual double __hx_invoke3_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3)
		{
			if (_type == 1)
			{
				return Runtime.toDouble(__hx_invokeDynamic(new haxe.root.Array(new object[] { Arg(__fn_float1, __fn_dyn1), Arg(__fn_float2, __fn_dyn2), Arg(__fn_float3, __fn_dyn3) })));
			}
			return Runtime.toDouble(__hx_invoke3_o(__fn_float1, __fn_dyn1, __fn_float2, __fn_dyn2, __fn_float3, __fn_dyn3));
		}
	}
}
