/*
 * Adapts f to a one-argument callback: each call runs f with the stored a1 first and the incoming
 * value second.
 */
namespace evtedor.modules {
	/// <summary>
	/// Same adapter as the one used when starting a mine upgrade.
	/// </summary>
	public class ResearchModule_speedUpUpgradeMine_165__Fun : haxe.lang.Function {
		public ResearchModule_speedUpUpgradeMine_165__Fun(haxe.lang.Function f, string a1) : base(((int) (1) ), ((int) (0) )) {
			this.f = f;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A call through the numeric path passes undefined, so the double is boxed and a still
			// holds the argument.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this.f.__hx_invoke2_o(((double) (0) ), this.a1, ((double) (0) ), a);
			return default(object);
		}
		
		
		public haxe.lang.Function f;
		
		public string a1;
		
	}
	
	
}
