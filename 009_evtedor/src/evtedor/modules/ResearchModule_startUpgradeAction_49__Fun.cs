namespace evtedor.modules {
	/// <summary>
	/// One-argument callback that writes the value it receives under
	/// self.actions.&lt;actionDefId&gt;. The start, finish and speed-up variants (ResearchModule_*UpgradeAction_*__Fun) do the same
	/// write and differ only in which call hands them the value.
	/// </summary>
	public class ResearchModule_startUpgradeAction_49__Fun : haxe.lang.Function {
		public ResearchModule_startUpgradeAction_49__Fun(string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// A call through the numeric path passes undefined as the object argument, so the
			// double is boxed instead. Either way, a holds the single argument.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			return default(object);
		}
		
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
}
