/*
 * Finds the sale that is active at a given time in context.defs under "sales". It walks the sales
 * in orderedKeys order and returns the first one for which startTime <= time <= startTime +
 * duration, both ends inclusive. getCurrentChestSale builds on that result to return the entry for
 * one definition id under the sale's "chests". It returns null when there is no active sale, no
 * chests field, or no entry for the id. The context set at construction is the only state.
 */
namespace evtedor.modules {
	public class SalesModule : haxe.lang.HxObject {
		public SalesModule(haxe.lang.EmptyObject empty) {
		}
		
		
		public SalesModule(evtedor.Context ctx) {
			evtedor.modules.SalesModule.__hx_ctor_evtedor_modules_SalesModule(this, ctx);
		}
		
		
		public static void __hx_ctor_evtedor_modules_SalesModule(evtedor.modules.SalesModule __hx_this, evtedor.Context ctx) {
			__hx_this.context = ctx;
		}
		
		
		/// <summary>
		/// When sales overlap, the first in key order wins. For example, startTime 1000 and
		/// duration 500 match every time from 1000 to 1500. time must use the same units as
		/// startTime.
		/// </summary>
		public virtual object getCurrentSale(double time) {
			object sales = this.context.defs._get(new haxe.root.Array<object>(new object[]{"sales"}));
			int _g = 0;
			haxe.root.Array<string> _g1 = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(sales);
			while (( _g < _g1.length )) {
				string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
				 ++_g;
				object sale = haxe.root.Reflect.@field(sales, key);
				double startTime = ((double) (global::haxe.lang.Runtime.getField_f(sale, "startTime", 99632527, true)) );
				if (( ( time >= startTime ) && ( time <= ( startTime + ((double) (global::haxe.lang.Runtime.getField_f(sale, "duration", 344854356, true)) ) ) ) )) {
					return sale;
				}
				
			}
			
			return null;
		}
		
		
		/// <summary>
		/// Only the first active sale is examined. If it lacks chests or this defId, the result is
		/// null even when a later overlapping sale has them.
		/// </summary>
		public virtual object getCurrentChestSale(string defId, double time) {
			object sale = this.getCurrentSale(time);
			if (( ( sale == null ) || ( ! (global::haxe.root.Reflect.hasField(sale, "chests")) ) )) {
				return null;
			}
			
			object chests = default(object);
			if (global::haxe.root.Reflect.hasField(sale, "chests")) {
				chests = global::haxe.lang.Runtime.getField(sale, "chests", 974865042, true);
			}
			else {
				throw haxe.lang.HaxeException.wrap("Field \"chests\" is missing");
			}
			
			// The chest entry is returned as stored in defs, with no conversion.
			if (global::haxe.root.Reflect.hasField(chests, defId)) {
				return haxe.root.Reflect.@field(chests, defId);
			}
			
			return null;
		}
		
		
		public evtedor.Context context;
		
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					this.context = ((evtedor.Context) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1641359141:
				{
					return new haxe.lang.Closure(this, "getCurrentChestSale", 1641359141);
				}
				
				
				case 209563242:
				{
					return new haxe.lang.Closure(this, "getCurrentSale", 209563242);
				}
				
				
				case 427267567:
				{
					return this.context;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override object __hx_invokeField(string field, int hash, haxe.root.Array dynargs) {
			switch (hash) {
				case 1641359141:
				{
					return this.getCurrentChestSale(global::haxe.lang.Runtime.toString(dynargs.__get(0)), haxe.lang.Runtime.toDouble(dynargs.__get(1)));
				}
				
				
				case 209563242:
				{
					return this.getCurrentSale(haxe.lang.Runtime.toDouble(dynargs.__get(0)));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
		}
		
		
		public override void __hx_getFields(haxe.root.Array baseArr) {
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
	}
}
