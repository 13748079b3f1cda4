/*
 * Lets an integer conversion be called as a one-argument function. The invoke override picks the
 * boxed or float argument, and Delegate turns it into an int using the runtime's toInt.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class PlayerData_new_521__Fun_9 : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.PlayerData_new_521__Fun_9 __hx_current;
    #endregion
    
    
    public PlayerData_new_521__Fun_9() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // When the object parameter is the undefined marker, the caller passed a plain number, so
      // the float parameter is boxed and used.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v13) {
      return global::haxe.lang.Runtime.toInt(v13);
    }
    
  }
}
