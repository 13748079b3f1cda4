/*
 * Lets an integer conversion be called as a one-argument function. The invoke override resolves
 * the passed argument, Delegate converts it through the runtime's toInt, and the int returns as a
 * double.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class ResGenerator_new_521__Fun : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.ResGenerator_new_521__Fun __hx_current;
    #endregion
    
    
    public ResGenerator_new_521__Fun() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // When the object parameter is the undefined marker, the number came in the float parameter,
      // so that float is boxed and used.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v) {
      return global::haxe.lang.Runtime.toInt(v);
    }
    
  }
}
