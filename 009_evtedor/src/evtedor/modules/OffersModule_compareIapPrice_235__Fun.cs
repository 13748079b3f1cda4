/*
 * Compares two product ids by the amount of the real resource in productValues[id].resources, for
 * sorting. Each argument may arrive as a dynamic value or as a float, and either form is turned
 * into a string id before the lookup. A negative result puts id1 first.
 */
using elravan.clientapi;

namespace evtedor.modules {
	/// <summary>
	/// Sort comparator for product ids: products without a "real" resource sort first, the rest
	/// ascend by their "real" amount.
	/// </summary>
	public class OffersModule_compareIapPrice_235__Fun : global::haxe.lang.Function
	{
		public OffersModule_compareIapPrice_235__Fun(object productValues) : base(2, 1) {
			this.productValues = productValues;
		}
		
		public override double __hx_invoke2_f(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			string id2 = ( (__fn_dyn2 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float2) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn2)) );
			string id1 = ( (__fn_dyn1 == global::haxe.lang.Runtime.undefined) ? (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			bool hasRealResource = false;
			object resource1 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.productValues, id1), "resources", 967890917, true);
			hasRealResource = ( global::haxe.root.Reflect.hasField(resource1, "real") );
			if (( ! (hasRealResource) )) {
				// Checked before id2, so when neither product has "real" the result is -1
				// regardless of order.
				return -1;
			}
			
			bool hasRealResource1 = false;
			object resource2 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.productValues, id2), "resources", 967890917, true);
			hasRealResource1 = ( global::haxe.root.Reflect.hasField(resource2, "real") );
			// This point is reached only when id1 has real, so id1 sorts after a product without
			// it.
			if (( ! (hasRealResource1) )) {
				return 1;
			}
			
			int realResourceCount1 = 0;
			object resource3 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.productValues, id1), "resources", 967890917, true);
			realResourceCount1 = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resource3, "real"));
			int realResourceCount2 = 0;
			object resource4 = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(this.productValues, id2), "resources", 967890917, true);
			realResourceCount2 = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(resource4, "real"));
			// With both present, the difference orders products ascending: 100 against 500 gives
			// -400, which puts the 100 product first. Equal amounts give 0.
			return ( ((double) (realResourceCount1) ) - ((double) (realResourceCount2) ) );
		}
		
		
		public object productValues;
		
	}
	
}
