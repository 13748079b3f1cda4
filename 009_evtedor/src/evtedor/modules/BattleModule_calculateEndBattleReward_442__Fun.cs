/*
 * Returns an item's "weight" field, cut down to an integer, from a function object that takes one
 * argument.
 */
using haxe.lang;

namespace evtedor.modules {
    public class BattleModule_calculateEndBattleReward_442__Fun : Function {
        public static BattleModule_calculateEndBattleReward_442__Fun __hx_current;

        public BattleModule_calculateEndBattleReward_442__Fun() : base(1, 1) {
        }

        public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            object item = __fn_dyn1 == Runtime.undefined ? (object) __fn_float1 : __fn_dyn1;
            // The int cast drops any fraction, so a weight of 2.7 gives back 2.0.
            return (int) Runtime.getField_f(item, "weight", 27685240, true);
        }
    }
}
