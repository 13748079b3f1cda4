/*
 * Lets an integer conversion be called as a one-argument function. The invoke override chooses the
 * passed argument, Delegate applies the runtime's toInt, and the int result widens to double.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_21 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_21 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_21() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // Falls back to the float parameter only when the object parameter is the undefined marker,
      // which means the caller passed a raw number.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v7) {
      return global::haxe.lang.Runtime.toInt(v7);
    }
    
  }
}
