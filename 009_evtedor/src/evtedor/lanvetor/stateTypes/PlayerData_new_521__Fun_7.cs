/*
 * Lets an integer conversion be called as a one-argument function: the invoke override selects the
 * passed argument, and Delegate converts it with the runtime's toInt before it returns as double.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_7 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_7 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_7() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // The undefined marker in the object slot means the value came as a raw number, so the float
      // parameter is boxed in its place.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v14) {
      return global::haxe.lang.Runtime.toInt(v14);
    }
    
  }
}
