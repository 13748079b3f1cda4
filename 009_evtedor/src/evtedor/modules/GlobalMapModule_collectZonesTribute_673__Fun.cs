/*
 * For each open cell of type zone or city, appends the cell's previous lastTributeTime to the
 * shared orderedTributeTimes array and resets its stored lastTributeTime to commandTime. Cells of
 * other types are skipped. Arguments arrive as float/dynamic pairs in the order cellId, cellDef,
 * lastTributeTime, and the call always returns null.
 */
using haxe.lang;
namespace evtedor.modules{
	public class GlobalMapModule_collectZonesTribute_673__Fun : global::haxe.lang.Function {
		public    GlobalMapModule_collectZonesTribute_673__Fun(global::haxe.root.Array orderedTributeTimes, double commandTime, global::evtedor.modules.GlobalMapModule _gthis) : base(3, 0) {
			this.orderedTributeTimes = orderedTributeTimes;
			this.commandTime = commandTime;
			this._gthis = _gthis;
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			double lastTributeTime = ( (( __fn_dyn3 == global::haxe.lang.Runtime.undefined )) ? (( double )(__fn_float3) ) : global::haxe.lang.Runtime.toDouble(__fn_dyn3) );
			object cellDef = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (( object )(__fn_float2) ) : ((object) (__fn_dyn2) ));
			string cellId = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? global::haxe.lang.Runtime.toString(( object )(__fn_float1)) : global::haxe.lang.Runtime.toString(__fn_dyn1) );
			// The old time is pushed before the reset, so the caller keeps how long each cell had
			// been accumulating; the array is in visiting order, not sorted.
			if (string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)), "zone") || string.Equals(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(cellDef, "type", 1292432058, true)), "city")) {
				this.orderedTributeTimes.push(( object )(lastTributeTime));
				this._gthis.context.storage._set(( (global::haxe.root.Array) (new global::haxe.root.Array(new object[]{"self", "globalMap", "openCells", cellId, "lastTributeTime"})) ), ( object )(this.commandTime));
			}
			
			return default(object);
		}
		
		
		public global::haxe.root.Array orderedTributeTimes;
		
		public double commandTime;
		
		public global::evtedor.modules.GlobalMapModule _gthis;
		
	}
}
