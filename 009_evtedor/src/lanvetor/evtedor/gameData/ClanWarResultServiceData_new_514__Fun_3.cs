/*
 * A one-argument function object that converts its argument to an int with the runtime's toInt,
 * and returns it through the float invoker as a double.
 */
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class ClanWarResultServiceData_new_514__Fun_3 : global::haxe.lang.Function {
		public ClanWarResultServiceData_new_514__Fun_3() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// The undefined marker in the object slot sends the float slot's number, boxed, to
				// the conversion; any other object is passed on as it is.
				object v = ( (global::haxe.lang.Runtime.undefined == __fn_dyn1) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				return this.Delegate(v);
			}
		}
		
		
		public  int Delegate(object v) {
			unchecked {
#line 22 "src/lanvetor/evtedor/gameData/ClanWarResultServiceData.hx"
				// Widening this int to double in the invoker keeps its exact value.
				return global::haxe.lang.Runtime.toInt(v);
			}
		}
		
		public static ClanWarResultServiceData_new_514__Fun_3 __hx_current;
	}
}
