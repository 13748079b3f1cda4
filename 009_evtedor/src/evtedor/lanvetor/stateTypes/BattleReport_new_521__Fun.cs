/*
 * Holds a one-argument function turning a dynamic value into an int, which callers reach either by
 * the Function invoke path or the typed Delegate method.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleReport_new_521__Fun : global::haxe.lang.Function {
        public    BattleReport_new_521__Fun() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 237 "BattleReport.hx"
                // When the dynamic slot holds undefined, the argument was passed as a raw double
                // and is boxed here so one conversion handles both cases.
                object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
                #line 237 "BattleReport.hx"
                // toInt yields an int that widens to the double return type, e.g. 12 becomes 12.0.
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        public  int Delegate(object v) {
            unchecked {
                #line 237 "BattleReport.hx"
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        /// <summary>
        /// Static field of this class's type, null until assigned.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleReport_new_521__Fun __hx_current;
        
    }
}
