/*
 * Wraps a one-argument function that reads a drop-rate entry's weight field and truncates it to an
 * integer, returned as a double.
 */
using haxe.lang;
using evtedor.battle;
using evtedor.modules;

namespace evtedor.modules {
	public class BattleModule_calculateEndBattleReward_333__Fun : Function {
		
		public static BattleModule_calculateEndBattleReward_333__Fun __hx_current;
		
		public BattleModule_calculateEndBattleReward_333__Fun() : base(1, 1) {
			
		}
		
		
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			// An undefined dynamic slot means the argument arrived in the float slot, so that
			// value is boxed instead.
			object currentDropRate = ((object) (__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1)) : __fn_dyn1) );
			return ((int) (((int) (Runtime.getField_f(currentDropRate, "weight", 27685240, true)) )) );
		}
		
		
	}
}
