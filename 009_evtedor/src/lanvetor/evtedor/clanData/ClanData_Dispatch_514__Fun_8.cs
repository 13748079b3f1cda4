/*
 * Wraps a one-argument Haxe function object that takes a value and returns it converted to an
 * integer.
 */
namespace lanvetor.evtedor.clanData {
	public class ClanData_Dispatch_514__Fun_8 : haxe.lang.Function {
		
		public ClanData_Dispatch_514__Fun_8() : base(1, 1) {
			}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// When the dynamic slot is undefined, the argument arrived as a double in the float
			// slot, so that double is boxed instead.
			object a = ( (( __fn_dyn1 == haxe.lang.Runtime.undefined )) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
			return this.Delegate(a);
		}
		
		
		/// <summary>
		/// The int returned here is widened to double by __hx_invoke1_f.
		/// </summary>
		public  int Delegate(object v1) {
			return ((int) (haxe.lang.Runtime.toInt(v1)) );
		}
		
		
		public static ClanData_Dispatch_514__Fun_8 __hx_current;
		
	}
}
