/*
 * Holds a one-argument function that parses a string key into an int; the invoke override first
 * turns whatever it receives into a string, while Delegate takes the string directly.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleResult_Dispatch_521__Fun_0 : global::haxe.lang.Function {
        public    BattleResult_Dispatch_521__Fun_0() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 322 "Dispatch.hx"
                // Whichever slot carries the argument, it is turned into a string: a raw double
                // when the dynamic slot is undefined, otherwise the dynamic value.
                string k = ((string) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
                #line 322 "Dispatch.hx"
                // Std.parseInt returns a nullable int as an object, and toInt unwraps it; "42"
                // gives 42, returned as 42.0.
                return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
            }
        }
        
        
        public  int Delegate(string k) {
            unchecked {
                #line 322 "Dispatch.hx"
                // Same parse as the invoke path, minus the slot selection and string conversion.
                return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
            }
        }
        
        
        /// <summary>
        /// Static field typed to this class, null until assigned.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleResult_Dispatch_521__Fun_0 __hx_current;
        
    }
}
