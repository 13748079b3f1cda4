/*
 * Haxe one-argument function that converts its argument to an int and returns it widened to a
 * double.
 */
namespace lanvetor.evtedor.gameData {
    public class Player_Dispatch_514__Fun : haxe.lang.Function {
		public static Player_Dispatch_514__Fun __hx_current;
		public Player_Dispatch_514__Fun() : base(1, 1) {		}
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// The undefined marker means the value arrived in the float slot.
			object arg = __fn_dyn1 == global::haxe.lang.Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
			return Delegate(arg);
		}
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
    }
}
