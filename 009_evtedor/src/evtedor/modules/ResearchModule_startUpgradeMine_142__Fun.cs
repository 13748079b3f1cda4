/*
 * Binds a two-argument function to a fixed first argument: invoking it with a value calls f(a1,
 * value), discards f's result and returns null.
 */
namespace evtedor.modules {
	public class ResearchModule_startUpgradeMine_142__Fun : haxe.lang.Function {
		public ResearchModule_startUpgradeMine_142__Fun(haxe.lang.Function f, string a1) : base(((int) (1) ), ((int) (0) )) {
			this.f = f;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			// The zero floats are ignored because both arguments travel in the dynamic slots.
			this.f.__hx_invoke2_o(((double) (0) ), this.a1, ((double) (0) ), a);
			return default(object);
		}
		
		
		public haxe.lang.Function f;
		
		public string a1;
		
	}
	
	
}
