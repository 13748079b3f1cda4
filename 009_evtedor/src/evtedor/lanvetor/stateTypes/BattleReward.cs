/*
 * Converts a dynamic value to an int and returns it as a double. Two function objects with the
 * same body do this, both deriving from haxe.lang.Function. A call comes in through
 * __hx_invoke1_f, which chooses the argument and passes it to Delegate, where Runtime.toInt does
 * the conversion.
 */
using System;

namespace evtedor.lanvetor.stateTypes {
	#pragma warning disable 109
	public class BattleReward_Dispatch_521__Fun : global::haxe.lang.Function {
		public    BattleReward_Dispatch_521__Fun() : base(1, 1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				{
				}
				
			}
			#line default
		}
		
		
		public static global::evtedor.lanvetor.stateTypes.BattleReward_Dispatch_521__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				// Use the dynamic argument unless it is the runtime's undefined marker. In that
				// case the caller put a plain number in the float slot, so that number is boxed
				// instead.
				object v2 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				// The int result is widened back to double, which is exact because every int fits
				// in a double.
				return ((double) (this.Delegate(v2)) );
			}
			#line default
		}
		
		
		public  int Delegate(object v1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				return global::haxe.lang.Runtime.toInt(v1);
			}
			#line default
		}
		
		
	}
	#pragma warning restore 109
	#pragma warning disable 109
	/// <summary>
	/// Same behaviour as the class above.
	/// </summary>
	public class BattleReward_new_521__Fun : global::haxe.lang.Function {
		public    BattleReward_new_521__Fun() : base(1, 1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				{
				}
				
			}
			#line default
		}
		
		
		public static global::evtedor.lanvetor.stateTypes.BattleReward_new_521__Fun __hx_current;
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				object v2 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1) );
				
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				return ((double) (this.Delegate(v2)) );
			}
			#line default
		}
		
		
		public  int Delegate(object v1) {
			unchecked {
				#line 521 "/usr/local/lib/haxe/lib/stdgo/2,59,1/convert/native/Convert.hx"
				return global::haxe.lang.Runtime.toInt(v1);
			}
			#line default
		}
		
		
	}
	#pragma warning restore 109
}
