namespace evtedor.modules {
public class PrizesModule_PrizePackRewards_89__Fun : haxe.lang.Function {
	public static PrizesModule_PrizePackRewards_89__Fun __hx_current;
	public PrizesModule_PrizePackRewards_89__Fun() : base(1, 1) {}
	public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
		// When the dynamic slot holds the undefined marker, the argument arrived as a number, so
		// it is boxed instead.
		object pe = __fn_dyn1 == haxe.lang.Runtime.undefined?((object) (__fn_float1) ):__fn_dyn1;
		// Reads the numeric field and truncates it to an int, so a weight of 2.9 returns 2.
		return ((int) (global::haxe.lang.Runtime.getField_f(pe, "randomWeight", 1502604251, true)) );
	}
	
}

}
