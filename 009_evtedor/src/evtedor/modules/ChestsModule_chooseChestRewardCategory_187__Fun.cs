/*
 * Returns its single argument's "weight" field as a whole number inside a double.
 */
using haxe.lang;

namespace evtedor.modules {
    public class ChestsModule_chooseChestRewardCategory_187__Fun : Function {
        public static ChestsModule_chooseChestRewardCategory_187__Fun __hx_current;

        public ChestsModule_chooseChestRewardCategory_187__Fun() : base(1, 1) {
        }

        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            // Runtime.undefined here means the value came in as a bare number, so that number is
            // boxed and read instead.
            object item = __fn_dyn1 == Runtime.undefined ? (object)__fn_float1 : __fn_dyn1;
            return (int)Runtime.getField_f(item, "weight", 27685240, true);
        }
    }
}
