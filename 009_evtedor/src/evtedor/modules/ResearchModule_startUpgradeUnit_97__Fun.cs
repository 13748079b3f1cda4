/*
 * Each call overwrites the captured unit's entry in the captured module's storage with its
 * argument and returns null; the old value is neither read nor merged.
 */
namespace evtedor.modules {
	/// <summary>
	/// Same as the action callbacks, but for units, stored under self.units.&lt;unitDefId&gt;.
	/// </summary>
	public class ResearchModule_startUpgradeUnit_97__Fun : haxe.lang.Function {
		public ResearchModule_startUpgradeUnit_97__Fun(string unitDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The value is __fn_float1, boxed, when __fn_dyn1 is Runtime.undefined, else
			// __fn_dyn1.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "units", this.unitDefId}), a);
			return default(object);
		}
		
		
		public string unitDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
}
