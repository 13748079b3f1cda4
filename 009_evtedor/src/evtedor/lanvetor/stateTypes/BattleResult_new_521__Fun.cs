/*
 * Wraps a one-argument function that converts a dynamic value to an int, callable through the
 * Function invoke override or directly through the typed Delegate method.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleResult_new_521__Fun : global::haxe.lang.Function {
        public    BattleResult_new_521__Fun() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 408 "BattleReport.hx"
                // An undefined dynamic slot signals the argument arrived as a plain double, which
                // is boxed so it goes through the same conversion as a dynamic value.
                object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
                #line 408 "BattleReport.hx"
                // The int result widens to the double return type, e.g. 3 becomes 3.0.
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        public  int Delegate(object v) {
            unchecked {
                #line 408 "BattleReport.hx"
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        /// <summary>
        /// Static slot of this class's type; it starts null.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleResult_new_521__Fun __hx_current;
        
    }
}
