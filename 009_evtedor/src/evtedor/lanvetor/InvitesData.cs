/*
 * Holds two one-argument function objects. Each turns its argument into a string and hands it back
 * unchanged, and the two classes have identical bodies.
 */
namespace evtedor.lanvetor {
	public class InvitesData_Dispatch_521__Fun_0 : haxe.lang.Function {
		public    InvitesData_Dispatch_521__Fun_0() : base(1, 0) {
		}
		
		
		/// <summary>
		/// The argument arrives either as a double or as an object. When the object slot holds the
		/// undefined sentinel, the double carries the value and is the one converted to a string.
		/// </summary>
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) ));
		}
		
		
		public   string Delegate(string k)
		{
			return k;
		}
		
		
		public static global::evtedor.lanvetor.InvitesData_Dispatch_521__Fun_0 __hx_current;
		
	}


	public class InvitesData_new_521__Fun_0 : haxe.lang.Function {
		public    InvitesData_new_521__Fun_0() : base(1, 0) {
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) ));
		}
		
		
		public   string Delegate(string k)
		{
			return k;
		}
		
		
		public static global::evtedor.lanvetor.InvitesData_new_521__Fun_0 __hx_current;
		
	}


}
