/*
 * Lets an integer conversion be called as a one-argument function: the invoke override resolves
 * which argument slot carries the value, and Delegate converts it with the runtime's toInt,
 * widening the int result to double.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
  public class ResGenerator_Dispatch_521__Fun : global::haxe.lang.Function {
    
    
    #region Statics
    public static global::evtedor.lanvetor.stateTypes.ResGenerator_Dispatch_521__Fun __hx_current;
    #endregion
    
    
    public ResGenerator_Dispatch_521__Fun() : base(1, 1) {
    }
    
    public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
      // The object slot equals the undefined marker only when the value came in unboxed, so the
      // float parameter is boxed instead.
      global::System.Object a = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
      return @Delegate(a);
    }
    
    
    public int Delegate(object v) {
      return global::haxe.lang.Runtime.toInt(v);
    }
    
  }
}
