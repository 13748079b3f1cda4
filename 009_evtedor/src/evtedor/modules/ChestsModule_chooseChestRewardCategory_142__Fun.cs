/*
 * A one-argument function that looks up an item name in the captured contents object and returns
 * its value as an int.
 */
using System;

namespace evtedor.modules
{
	public class ChestsModule_chooseChestRewardCategory_142__Fun : global::haxe.lang.Function
	{
		public ChestsModule_chooseChestRewardCategory_142__Fun(object contents) : base(1, 1)
		{
			this.contents = contents;
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// A number passed unboxed is turned to text, so it still names a field.
			string item = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			return global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(this.contents, item));
		}
		
		
		public object contents;
		
	}
	
	
}
