/*
 * A one-argument function object that converts its argument to an int through the runtime's toInt,
 * returning the result as a double from the float invoker.
 */
using haxe.root;

namespace lanvetor.evtedor.gameData {
	public class ClanWarResultServiceData_new_514__Fun_0 : global::haxe.lang.Function {
		public ClanWarResultServiceData_new_514__Fun_0() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// When the object slot holds the undefined marker, the real argument is the number
				// in the float slot, so that number is boxed; otherwise the object is used.
				object v2 = ( (global::haxe.lang.Runtime.undefined == __fn_dyn1) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				return this.Delegate(v2);
			}
		}
		
		
		public  int Delegate(object v2) {
			unchecked {
#line 22 "src/lanvetor/evtedor/gameData/ClanWarResultServiceData.hx"
				// The int result becomes a double in the invoker without losing precision.
				return global::haxe.lang.Runtime.toInt(v2);
			}
		}
		
		public static ClanWarResultServiceData_new_514__Fun_0 __hx_current;
	}
}
