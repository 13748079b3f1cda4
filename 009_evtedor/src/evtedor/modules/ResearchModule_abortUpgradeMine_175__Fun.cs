/*
 * One-argument callback used when a mine upgrade is aborted. The argument, boxed first if it
 * arrives as a float, is stored as the mine's entry under mineDefId. The captured refund is
 * credited only after that write, so the new mine state is already in storage when the player's
 * resources change.
 */
namespace evtedor.modules {
	/// <summary>
	/// Mine abort writes self.mines.&lt;mineDefId&gt; directly instead of through a forwarded
	/// function, then credits the refund tagged with ResearchAbort(id).
	/// </summary>
	public class ResearchModule_abortUpgradeMine_175__Fun : haxe.lang.Function {
		public ResearchModule_abortUpgradeMine_175__Fun(object refund, string mineDefId, string id, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.refund = refund;
			this.mineDefId = mineDefId;
			this.id = id;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "mines", this.mineDefId}), a);
			this._gthis.context.modules.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id));
			return default(object);
		}
		
		
		public object refund;
		
		public string mineDefId;
		
		public string id;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
}
