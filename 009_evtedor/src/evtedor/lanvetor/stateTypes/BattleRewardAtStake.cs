/*
 * Two one-argument function objects that behave the same way: each converts a single value to an
 * int with Runtime.toInt, taking the argument from the float slot when the dynamic slot holds
 * Runtime.undefined.
 */
using System;
using haxe.root;

namespace evtedor.lanvetor.stateTypes {
	public class BattleRewardAtStake_Dispatch_521__Fun : global::haxe.lang.Function {
		
		public static BattleRewardAtStake_Dispatch_521__Fun __hx_current;
		
		public BattleRewardAtStake_Dispatch_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			// __hx_invoke1_f widens this int to double, so a value that converts to 7 comes back
			// to the caller as 7.0.
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
	
	
	public class BattleRewardAtStake_new_521__Fun : global::haxe.lang.Function {
		
		public static BattleRewardAtStake_new_521__Fun __hx_current;
		
		public BattleRewardAtStake_new_521__Fun() : base(1, 1) {
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1) ) : __fn_dyn1 );
			return Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return global::haxe.lang.Runtime.toInt(v);
		}
		
		
	}
}
