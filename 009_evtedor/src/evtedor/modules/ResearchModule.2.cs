namespace evtedor.modules {
	/// <summary>
	/// One-argument callback that writes the value it receives under
	/// self.actions.&lt;actionDefId&gt;. The start, finish and speed-up variants below do the same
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
	
	
	public class ResearchModule_finishUpgradeAction_55__Fun : haxe.lang.Function {
		public ResearchModule_finishUpgradeAction_55__Fun(string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			return default(object);
		}
		
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
	public class ResearchModule_speedUpUpgradeAction_61__Fun : haxe.lang.Function {
		public ResearchModule_speedUpUpgradeAction_61__Fun(string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			return default(object);
		}
		
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
	/// <summary>
	/// Abort variant: besides writing the action state, it credits the refund to the player, tagged
	/// with ResearchAbort(id).
	/// </summary>
	public class ResearchModule_abortUpgradeAction_69__Fun : haxe.lang.Function {
		public ResearchModule_abortUpgradeAction_69__Fun(object refund, string id, string actionDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.refund = refund;
			this.id = id;
			this.actionDefId = actionDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			// The state is written before the refund is credited. If addResources throws, this
			// write has already happened and is not undone here.
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "actions", this.actionDefId}), a);
			this._gthis.context.modules.player.addResources(this.refund, global::evtedor.ResourceChangeReason.ResearchAbort(this.id));
			return default(object);
		}
		
		
		public object refund;
		
		public string id;
		
		public string actionDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
	/// <summary>
	/// Same as the action callbacks, but for units, stored under self.units.&lt;unitDefId&gt;.
	/// </summary>
	public class ResearchModule_startUpgradeUnit_97__Fun : haxe.lang.Function {
		public ResearchModule_startUpgradeUnit_97__Fun(string unitDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "units", this.unitDefId}), a);
			return default(object);
		}
		
		
		public string unitDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
	public class ResearchModule_finishUpgradeUnit_103__Fun : haxe.lang.Function {
		public ResearchModule_finishUpgradeUnit_103__Fun(string unitDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "units", this.unitDefId}), a);
			return default(object);
		}
		
		
		public string unitDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
	public class ResearchModule_speedUpUpgradeUnit_109__Fun : haxe.lang.Function {
		public ResearchModule_speedUpUpgradeUnit_109__Fun(string unitDefId, evtedor.modules.ResearchModule _gthis) : base(((int) (1) ), ((int) (0) )) {
			this.unitDefId = unitDefId;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this._gthis.context.storage._set(new haxe.root.Array<object>(new object[]{"self", "units", this.unitDefId}), a);
			return default(object);
		}
		
		
		public string unitDefId;
		
		public evtedor.modules.ResearchModule _gthis;
		
	}
	
	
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
	
	
	/// <summary>
	/// Turns the two-argument function f into a one-argument callback by fixing a1 as its first
	/// argument. The result of f is discarded.
	/// </summary>
	public class ResearchModule_startUpgradeMine_142__Fun : haxe.lang.Function {
		public ResearchModule_startUpgradeMine_142__Fun(haxe.lang.Function f, string a1) : base(((int) (1) ), ((int) (0) )) {
			this.f = f;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			// Both object arguments are supplied, so by the convention above the zero doubles are
			// not used. After the substitution, a is never undefined here.
			this.f.__hx_invoke2_o(((double) (0) ), this.a1, ((double) (0) ), a);
			return default(object);
		}
		
		
		public haxe.lang.Function f;
		
		public string a1;
		
	}
	
	
	/// <summary>
	/// Same adapter as the one used when starting a mine upgrade.
	/// </summary>
	public class ResearchModule_finishUpgradeMine_159__Fun : haxe.lang.Function {
		public ResearchModule_finishUpgradeMine_159__Fun(haxe.lang.Function f, string a1) : base(((int) (1) ), ((int) (0) )) {
			this.f = f;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this.f.__hx_invoke2_o(((double) (0) ), this.a1, ((double) (0) ), a);
			return default(object);
		}
		
		
		public haxe.lang.Function f;
		
		public string a1;
		
	}
	
	
	/// <summary>
	/// Same adapter as the one used when starting a mine upgrade.
	/// </summary>
	public class ResearchModule_speedUpUpgradeMine_165__Fun : haxe.lang.Function {
		public ResearchModule_speedUpUpgradeMine_165__Fun(haxe.lang.Function f, string a1) : base(((int) (1) ), ((int) (0) )) {
			this.f = f;
			this.a1 = a1;
		}
		
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object a = ( (__fn_dyn1 == haxe.lang.Runtime.undefined) ? ( ((object) (__fn_float1) ) ) : __fn_dyn1 );
			this.f.__hx_invoke2_o(((double) (0) ), this.a1, ((double) (0) ), a);
			return default(object);
		}
		
		
		public haxe.lang.Function f;
		
		public string a1;
		
	}
	
	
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
