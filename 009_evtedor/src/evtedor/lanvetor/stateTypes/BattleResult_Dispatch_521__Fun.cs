/*
 * Provides a one-argument function that maps a dynamic value to an int, exposed both through the
 * Function invoke override and through the typed Delegate method.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleResult_Dispatch_521__Fun : global::haxe.lang.Function {
        public    BattleResult_Dispatch_521__Fun() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 323 "Dispatch.hx"
                // The dynamic slot equal to undefined means the caller sent a plain double, so
                // that double is boxed and takes the same path as a dynamic argument.
                object v = ((object) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
                #line 323 "Dispatch.hx"
                // The converted int widens to double on return; a dynamic 5 comes back as 5.0.
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        public  int Delegate(object v) {
            unchecked {
                #line 323 "Dispatch.hx"
                return global::haxe.lang.Runtime.toInt(v);
            }
        }
        
        
        /// <summary>
        /// Static field of this class's own type; it starts null.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleResult_Dispatch_521__Fun __hx_current;
        
    }
}
