/*
 * A one-argument callback bound to a ResearchModule. The constructor captures a unit def id, a
 * refund and a research id. Each call stores its argument as that unit's entry, pays the captured
 * refund to the player, and returns null.
 */
namespace evtedor.modules {
	/// <summary>
	/// Unit abort writes under self.units first, then credits the refund tagged with
	/// ResearchAbort(id), in that order.
	/// </summary>
	public class ResearchModule_abortUpgradeUnit_119__Fun : haxe.lang.Function {
		public ResearchModule_abortUpgradeUnit_119__Fun(string unitDefId, object refund, string id, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.unitDefId = unitDefId;
			this.refund = refund;
			this.id = id;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The argument arrives boxed in __fn_dyn1, or as the double __fn_float1 when __fn_dyn1
			// is Runtime.undefined.
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "units", this.unitDefId}), a);
			this._gthis.context.modules.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id));
			return default(object);
		}
		
		
		public string unitDefId;
		
		public object refund;
		
		public string id;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
}
