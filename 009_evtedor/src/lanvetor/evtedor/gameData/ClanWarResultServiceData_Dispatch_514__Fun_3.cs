/*
 * A one-argument function object that converts its argument to an int with the runtime's toInt,
 * and returns it through the float invoker as a double.
 */
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class ClanWarResultServiceData_Dispatch_514__Fun_3 : global::haxe.lang.Function {
		public ClanWarResultServiceData_Dispatch_514__Fun_3() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// The argument is the boxed float when the object slot holds the undefined marker,
				// and the object itself otherwise.
				object v = ( (global::haxe.lang.Runtime.undefined == __fn_dyn1) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				return this.Delegate(v);
			}
		}
		
		
		public  int Delegate(object v) {
			unchecked {
#line 22 "src/lanvetor/evtedor/gameData/ClanWarResultServiceData.hx"
				// The int widens to double in the invoker with no loss of value.
				return global::haxe.lang.Runtime.toInt(v);
			}
		}
		
		public static ClanWarResultServiceData_Dispatch_514__Fun_3 __hx_current;
	}
}
