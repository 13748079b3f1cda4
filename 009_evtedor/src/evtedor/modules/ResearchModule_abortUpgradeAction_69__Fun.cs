/*
 * One-argument callback for aborting an upgrade action: it stores the value it is given under
 * self.actions.<actionDefId>, then adds the refund to the player's resources with a ResearchAbort
 * reason carrying id.
 */
namespace evtedor.modules {
	public class ResearchModule_abortUpgradeAction_69__Fun : haxe.lang.Function {
		public ResearchModule_abortUpgradeAction_69__Fun(object refund, string id, string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.refund = refund;
			this.id = id;
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// An undefined dynamic slot means the value came in the float slot, so that number is
			// boxed and used in its place.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			this._gthis.context.modules.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id));
			return default(object);
		}
		
		
		public object refund;
		
		public string id;
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
}
