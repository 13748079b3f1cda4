/*
 * Two identical function objects that convert one argument to an int through Runtime.toInt.
 * __hx_invoke1_f boxes the double when the dynamic argument is Runtime.undefined, otherwise uses
 * that object, and returns Delegate's result widened to double.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_Dispatch_514__Fun : Function {
		
		
		public static BattleRewardAtStake_Dispatch_514__Fun __hx_current;
		public BattleRewardAtStake_Dispatch_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// For example, (3.0, undefined) boxes 3.0, which Delegate turns into 3.
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}


namespace lanvetor.evtedor.gameData {
	public class BattleRewardAtStake_new_514__Fun : Function {
		
		
		public static BattleRewardAtStake_new_514__Fun __hx_current;
		public BattleRewardAtStake_new_514__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object argument = __fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : ((object) (__fn_dyn1));
			return this.Delegate(argument);
		}
		
		
		/// <summary>
		/// The same conversion as the Dispatch class, callable directly with an object to get an
		/// int.
		/// </summary>
		public  int Delegate(object v){
			return Runtime.toInt(v);
		}
		
	}
}
