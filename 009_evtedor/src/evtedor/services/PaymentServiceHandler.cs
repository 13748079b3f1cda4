/*
 * Applies a purchase the server has confirmed. It maps the product to its value id through defs
 * and grants that value's resources. It then updates the highest-priced purchase seen and applies
 * any offer pack. Records are stored and reused under the key payment, as in the other handlers.
 */
using static evtedor.modules.ModuleTools;

namespace evtedor.services {
	/// <summary>
	/// Grants what the server says was paid: the paid product's value (defs products.productId names
	/// a productValues entry, whose resources are given) and the offer pack it was bought as
	/// (offerPackId), if any. The client never grants a purchase itself.
	/// </summary>
	public class PaymentServiceHandler : global::evtedor.EvtedorServiceHandler {
		public PaymentServiceHandler(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public PaymentServiceHandler(global::evtedor.Context context) : base(global::haxe.lang.EmptyObject.EMPTY) {
			global::evtedor.EvtedorServiceHandler.__hx_ctor_evtedor_EvtedorServiceHandler(this, context);
		}
		
		
		public virtual void applyResult(double time, object data) {
			string productId = global::haxe.lang.Runtime.toString(field(data, "productId"));
			object valueId = this.context.defs._get(path("products", productId));
			// An unknown product throws before anything is granted, so a bad productId leaves
			// storage unchanged.
			if (valueId == null) {
				throw error("Нет продукта " + productId);
			}
			
			// The value id found under products is turned into a string and used as the key into
			// productValues.
			object resources = this.context.defs._get(path("productValues", global::haxe.lang.Runtime.toString(valueId), "resources"));
			// A value with no resources grants nothing, but the maximum-price and offer steps
			// still run.
			if (resources != null) {
				this.context.modules.player.addResources(resources, global::evtedor.ResourceChangeReason.PaymentService(productId));
			}
			
			object maxIap = this.context.storage._get(path("self", "maxIapPurchased"));
			// The first purchase always sets the maximum. Later ones replace it only when
			// compareIapPrice gives a positive result against the stored product.
			if (maxIap == null || this.context.modules.offers.compareIapPrice(productId, global::haxe.lang.Runtime.toString(maxIap)) > 0) {
				this.context.storage._set(path("self", "maxIapPurchased"), productId);
			}
			
			object packId = field(data, "offerPackId");
			// The pack is applied and then remembered per value id. For example, value v1 bought
			// as pack p2 sets self.offers.lastPackBought.v1 = p2, overwriting any earlier pack for
			// v1.
			if (packId != null) {
				this.context.modules.offers.applyOffer(global::haxe.lang.Runtime.toString(packId));
				this.context.storage._set(path("self", "offers", "lastPackBought", global::haxe.lang.Runtime.toString(valueId)), packId);
			}
		}
		
		
		/// <summary>
		/// Stores the record by id as {id, type, data: {payment: payload}}.
		/// </summary>
		public override void storeResult(object result) {
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "id", 23515, true));
			object data = new global::haxe.lang.DynamicObject(new int[]{1842834182}, new object[]{global::haxe.lang.Runtime.getField(result, "data", 1113806378, true)}, new int[]{}, new double[]{});
			this.context.storage._set(path("self", "services", id), new global::haxe.lang.DynamicObject(new int[]{23515, 1113806378, 1292432058}, new object[]{id, data, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(result, "type", 1292432058, true))}, new int[]{}, new double[]{}));
		}
		
		
		public override void useResult(string id, double time) {
			object record = this.context.storage._get(path("self", "services", id));
			if (record == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/macro/ServiceHandlerBuilder.hx:47: characters 33-78)");
			}
			
			object stored = global::haxe.lang.Runtime.getField(record, "data", 1113806378, true);
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(stored).__get(0)) != "payment") {
				throw global::haxe.lang.HaxeException.wrap("Невалидные данные для сервиса с id = " + id + ". Ожидается payment");
			}
			
			this.applyResult(time, global::haxe.lang.Runtime.getField(stored, "payment", 1842834182, true));
		}
	}
}
