/*
 * A one-argument callback bound to a ResearchModule: each call writes its argument over
 * self.actions.<actionDefId> in the module's context storage and returns null.
 */
namespace evtedor.modules {
	public class ResearchModule_speedUpUpgradeAction_61__Fun : haxe.lang.Function {
		public ResearchModule_speedUpUpgradeAction_61__Fun(string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Uses __fn_float1, boxed, when __fn_dyn1 is Runtime.undefined, and __fn_dyn1 itself
			// otherwise.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			return default(object);
		}
		
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
}
