using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Special offers: the global offers of defs offerSettings.global (time windows for
	/// everyone) and the player's local offer (self.offers.local: packId, endTime), and the price
	/// order of the in-app products (defs products.id = productValueId; productValues.id.usdPrice).
	/// </summary>
	public class OffersModule : global::haxe.lang.HxObject {
		public OffersModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Positive when the first product costs more than the second, 0 when alike, else negative.
		/// </summary>
		public virtual int compareIapPrice(string iapId1, string iapId2) {
			return global::System.Math.Sign(this.usdPrice(iapId1) - this.usdPrice(iapId2));
		}
		
		
		public virtual double usdPrice(string iapId) {
			object valueId = this.context.defs._get(path("products", iapId));
			return valueId == null ? 0.0 : toDouble(this.context.defs._get(path("productValues", global::haxe.lang.Runtime.toString(valueId), "usdPrice")));
		}
		
		
		/// <summary>
		/// The global offer (defs offerSettings.global, a list of time windows) running at time.
		/// </summary>
		public virtual object getActiveGlobalOffer(double time) {
			global::haxe.root.Array offers = (global::haxe.root.Array) this.context.defs._get(path("offerSettings", "global"));
			for (int i = 0; offers != null && i < offers.length; i++) {
				object offer = offers.__get(i);
				if (time >= toDouble(field(offer, "startTime")) && time < toDouble(field(offer, "endTime"))) {
					return offer;
				}
			}
			
			return null;
		}
		
		
		public virtual object getActiveLocalOffer(double time) {
			object local = this.context.storage._get(path("self", "offers", "local"));
			return local != null && time < toDouble(field(local, "endTime")) ? local : null;
		}
		
		
		/// <summary>
		/// Forgets which pack of this product value was bought last, so its offer may come again.
		/// </summary>
		public virtual void clearLastPackBought(string productValueId) {
			if (this.context.storage._get(path("self", "offers", "lastPackBought", productValueId)) != null) {
				this.context.storage._delete(path("self", "offers", "lastPackBought", productValueId));
			}
		}
	}
}
