/*
 * Serves as DataStorage's default validateModification. It reads the path argument, taking the
 * numeric slot when the dynamic one is undefined, then returns null without checking anything, so
 * every modification is allowed.
 */
using System;
using haxe.lang;
using haxe.root;

namespace elravan.core
{
	public class DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun : haxe.lang.Function
	{
		
		public static  elravan.core.DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun __hx_current;
		
		public DataStorage___hx_ctor_elravan_core_DataStorage_190__Fun() : base(1, 0)
		{
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			#line 190 "Src/elravan/core/DataStorage.hx"
			global::haxe.root.Array arg = ( (global::haxe.root.Array) (( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 )) );
			
			#line 172 "Src/elravan/core/DataStorage.hx"
			return default(object);
		}
		
		
	}
}
