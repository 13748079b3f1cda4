/*
 * Wraps a one-argument function that converts a dynamic value to an int, reachable through the
 * haxe.lang.Function invoke path or directly through Delegate.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleReport_Dispatch_521__Fun : global::haxe.lang.Function {
        public    BattleReport_Dispatch_521__Fun() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 57 "Dispatch.hx"
                // An unboxed number comes in the float slot with the dynamic slot set to
                // undefined; boxing it lets both kinds of call reach one conversion.
                object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
                #line 57 "Dispatch.hx"
                // The int widens to double on return, so a dynamic 7 gives 7.0.
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        public  int Delegate(object v) {
            unchecked {
                #line 57 "Dispatch.hx"
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        /// <summary>
        /// Static slot typed to this class; it starts null.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleReport_Dispatch_521__Fun __hx_current;
        
    }
}
