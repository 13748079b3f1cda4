/*
 * Two classes with identical bodies wrap a one-argument function that converts its argument to an
 * int and returns it as a double through the float invoke path.
 */
using System;
namespace evtedor.lanvetor.stateTypes
{
	public class Player_Dispatch_521__Fun : global::haxe.lang.Function
	{
		public static global::evtedor.lanvetor.stateTypes.Player_Dispatch_521__Fun __hx_current;
		
		public Player_Dispatch_521__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// If the dynamic slot holds the runtime's undefined marker, the argument arrived in
			// the float slot, so that float is boxed and used instead.
			object x = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1)) : __fn_dyn1 );
			return ((double) (this.Delegate(x)) );
		}
		
		
		public  int Delegate(object v)
		{
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
	
	
	public class Player_new_521__Fun : global::haxe.lang.Function
	{
		public static global::evtedor.lanvetor.stateTypes.Player_new_521__Fun __hx_current;
		
		public Player_new_521__Fun() : base(1, 1)
		{
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// Same slot selection as the dispatch variant: the float argument is used only when
			// the dynamic slot is undefined.
			object x = ( ( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1)) : __fn_dyn1 );
			return ((double) (this.Delegate(x)) );
		}
		
		
		public  int Delegate(object v)
		{
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
	
	
}
