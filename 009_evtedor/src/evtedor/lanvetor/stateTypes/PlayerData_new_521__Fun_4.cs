/*
 * Parses an integer from the text of one argument, so it can be called as a function. The invoke
 * override first renders whichever argument form was passed as a string, and Delegate parses that
 * string.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_4 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_4 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_4() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // Both branches go through the runtime's toString, so a number in the float slot and a boxed
      // value reach the parser as text alike.
      global::System.String a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
      return @Delegate(a);
    }
    
    
    public int Delegate(string k16) {
      // A string such as "42" parses to 42, which returns to the caller as 42.0 through the invoke
      // override's double result.
      return global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(k16));
    }
    
  }
}
