/*
 * Lets an integer conversion be called as a one-argument function: the invoke override settles
 * which argument form was passed, then Delegate converts that value through the runtime's toInt.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_19 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_19 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_19() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // A boxed argument equal to the undefined marker means the number arrived in the float slot,
      // so the float is boxed and used.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v8) {
      return global::haxe.lang.Runtime.toInt(v8);
    }
    
  }
}
