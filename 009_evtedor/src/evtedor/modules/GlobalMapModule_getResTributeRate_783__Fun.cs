/*
 * Per-entry callback for a three-argument iteration that adds up one resource's rate over mine
 * defs. Only the value argument is read: an entry that casts to a mine def and lists the type in
 * its rate table adds that amount to rate[0]. The caller owns the one-element array and reads the
 * total from it after the walk, which is how the sum gets out of the callback.
 */
using elravan.clientapi;

namespace evtedor.modules {
	/// <summary>
	/// Sums the hourly rate of resource `type` over all mines into the shared one-element array.
	/// </summary>
	public class GlobalMapModule_getResTributeRate_783__Fun : global::haxe.lang.Function
	{
		
		public GlobalMapModule_getResTributeRate_783__Fun(string type, int[] rate) : base(3, 0) {
			this.type = type;
			this.rate = rate;
		}
		
		
		public override object __hx_invoke3_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2, double __fn_float3, object __fn_dyn3) {
			double key = ( (__fn_dyn3 == global::haxe.lang.Runtime.undefined) ? (__fn_float3) : (((double) (global::haxe.lang.Runtime.toDouble(__fn_dyn3)) )) );
			object value = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (((object) (__fn_float2) )) : (__fn_dyn2) );
			string k = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			object mineDef = global::evtedor.CastTools.as_GlobalMapCellMineDef(value);
			// Values that are not mine defs, and mines without this resource in rate, add nothing.
			if (( (( mineDef != null )) && ( global::haxe.root.Reflect.hasField(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.type) ) )) {
				int[] _this = this.rate;
				_this[0] = ( _this[0] + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mineDef, "rate", 1269060320, true), this.type)) );
			}
			
			return default(object);
		}
		
		
		public string type;
		
		public int[] rate;
		
	}
	
}
