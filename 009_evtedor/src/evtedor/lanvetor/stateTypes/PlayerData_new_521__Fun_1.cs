/*
 * Lets an integer conversion be called as a one-argument function: the invoke override picks out
 * the argument that was actually passed, and Delegate converts it with the runtime's toInt.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_1 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_1 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_1() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // The boxed slot holds the undefined marker when the caller passed a plain number, so the
      // float is boxed instead.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v17) {
      return global::haxe.lang.Runtime.toInt(v17);
    }
    
  }
}
