/*
 * Callable that maps one value to its "weight" field, read as a number and truncated toward zero,
 * so a weight of 2.7 yields 2.
 */
using global::System;
using global::haxe.lang;


namespace evtedor.modules
{
	public class BattleModule_calculateEndBattleReward_405__Fun : Function
	{
		public static BattleModule_calculateEndBattleReward_405__Fun __hx_current;

		public BattleModule_calculateEndBattleReward_405__Fun() : base(1, 1)
		{
		}


		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// With no object argument, the numeric argument is boxed and read instead.
			object a = (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1;
			return (int) global::haxe.lang.Runtime.getField_f(a, "weight", ((int) (27685240) ), true);
		}
	}
}
