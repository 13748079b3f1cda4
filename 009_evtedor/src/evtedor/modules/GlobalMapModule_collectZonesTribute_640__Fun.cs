/*
 * Callback that takes a cell key, a cell object and a last tribute time. For cells whose type
 * field is "zone" or "city", it appends that time to orderedTributeTimes and stores commandTime as
 * the cell's new lastTributeTime in context storage, under self, globalMap, openCells and the key.
 * Other cell types are left untouched.
 */
using System;

namespace evtedor.modules
{
	public class GlobalMapModule_collectZonesTribute_640__Fun : global::haxe.lang.Function
	{
		public GlobalMapModule_collectZonesTribute_640__Fun(global::haxe.root.Array<object> orderedTributeTimes, double commandTime, global::evtedor.modules.GlobalMapModule _g) : base(3, 0)
		{
			this.orderedTributeTimes = orderedTributeTimes;
			this.commandTime = commandTime;
			this._g = _g;
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3)
		{
			// Arguments may arrive unboxed as doubles. An undefined boxed value means the double
			// is used, so a numeric key is converted to its string form.
			double lastTributeTime = ( (( __fn_dyn3 == global::haxe.lang.Runtime.undefined )) ? (__fn_float3) : (global::haxe.lang.Runtime.toDouble(__fn_dyn3)) );
			object c = ( (((__fn_dyn2 == global::haxe.lang.Runtime.undefined))) ? (((object) (((double) (__fn_float2) )) )) : (((object) (__fn_dyn2) )) );
			string cellKeyStr = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			string cellType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(c, "type", 1292432058, true));
			if (( string.Equals(cellType, "zone") || string.Equals(cellType, "city") ))
			{
				// The value pushed is the time passed in, from before this command. Storage then
				// records commandTime for the cell.
				this.orderedTributeTimes.push(lastTributeTime);
				this._g.context.storage._set(new global::haxe.root.Array<object>(new object[]{"self", "globalMap", "openCells", cellKeyStr, "lastTributeTime"}), this.commandTime);
			}
			
			return null;
		}
		
		
		public global::haxe.root.Array<object> orderedTributeTimes;
		
		public double commandTime;
		
		public global::evtedor.modules.GlobalMapModule _g;
		
	}
	
	
}
