/*
 * Callable that reads the "weight" field of its one argument and returns it with any fraction
 * dropped, so -1.5 gives -1.
 */
using global::haxe.lang;


namespace evtedor.modules
{
	public class ChestsModule_chooseChestRewardCategory_176__Fun : Function
	{
		public static ChestsModule_chooseChestRewardCategory_176__Fun __hx_current;

		public ChestsModule_chooseChestRewardCategory_176__Fun() : base(1, 1)
		{
		}


		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1)
		{
			// An undefined object argument means the value came in as the numeric parameter.
			object a = (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? ((object) (__fn_float1)) : __fn_dyn1;
			return (int) global::haxe.lang.Runtime.getField_f(a, "weight", ((int) (27685240) ), true);
		}
	}
}
