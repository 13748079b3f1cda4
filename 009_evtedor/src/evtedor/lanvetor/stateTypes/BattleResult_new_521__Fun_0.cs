/*
 * Provides a one-argument function that parses a string key into an int; the invoke override first
 * coerces its argument to a string, while Delegate accepts a string as given.
 */
#pragma warning disable 109
using haxe.lang;
namespace evtedor.lanvetor.stateTypes{
    public class BattleResult_new_521__Fun_0 : global::haxe.lang.Function {
        public    BattleResult_new_521__Fun_0() : base(1, 1) {
            
        }
        
        
        public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
            unchecked {
                #line 407 "BattleReport.hx"
                // When the dynamic slot is undefined the raw double is stringified, otherwise the
                // dynamic value is, so both call forms feed parseInt a string.
                string k = ((string) (__fn_dyn1 == global::haxe.lang.Runtime.undefined ? global::haxe.lang.Runtime.toString(((object) (__fn_float1))) : global::haxe.lang.Runtime.toString(__fn_dyn1)) );
                #line 407 "BattleReport.hx"
                // Std.parseInt gives a nullable int boxed as an object that toInt unwraps; "9"
                // yields 9, returned as 9.0.
                return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
            }
        }
        
        
        public  int Delegate(string k) {
            unchecked {
                #line 407 "BattleReport.hx"
                // Does the same parse as the invoke path without the slot selection or string
                // coercion.
                return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k));
            }
        }
        
        
        /// <summary>
        /// Static field of this class's own type, null until assigned.
        /// </summary>
        public static  evtedor.lanvetor.stateTypes.BattleResult_new_521__Fun_0 __hx_current;
        
    }
}
