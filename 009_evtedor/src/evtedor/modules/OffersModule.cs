using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// Special offers: the global offers of defs offerSettings.global (time windows for
	/// everyone) and the player's local offer (self.offers.local: packId, endTime), what a bought offer
	/// pack gives, and the worth order of the in-app products.
	/// </summary>
	public class OffersModule : global::haxe.lang.HxObject {
		public OffersModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// Positive when the first product is worth more than the second, 0 when alike, else
		/// negative: the product values (defs productValues; a product id names its value in defs
		/// products) in the order of the real they give.
		/// </summary>
		public virtual int compareIapPrice(string iapId1, string iapId2) {
			object productValues = this.context.defs._get(path("productValues"));
			global::haxe.root.Array order = global::haxe.root.Reflect.fields(productValues);
			order.sort(new global::evtedor.modules.OffersModule_compareIapPrice_235__Fun(productValues));
			return order.indexOf(this.productValueOf(iapId1), null) - order.indexOf(this.productValueOf(iapId2), null);
		}
		
		
		public virtual string productValueOf(string iapId) {
			object valueId = this.context.defs._get(path("products", iapId));
			return valueId == null ? iapId : global::haxe.lang.Runtime.toString(valueId);
		}
		
		
		/// <summary>
		/// Gives what a bought offer pack holds (defs offerPacks.packId.rewards): a builders' base
		/// level, chests, hero boost consumables, heroes and bonus real.
		/// </summary>
		public virtual void applyOffer(string packId) {
			object rewards = this.context.defs._get(path("offerPacks", packId, "rewards"));
			if (rewards == null) {
				throw error("Нет предложения " + packId);
			}
			
			if (field(rewards, "builders") != null) {
				new global::evtedor.modules.OffersModule_applyOffer_63__Fun(this).__hx_invoke1_o(0.0, field(rewards, "builders"));
			}
			
			global::haxe.root.Array chests = (global::haxe.root.Array) field(rewards, "chests");
			for (int i = 0; chests != null && i < chests.length; i++) {
				this.context.modules.chests.addChests(global::haxe.lang.Runtime.toString(field(chests.__get(i), "id")), toInt(field(chests.__get(i), "count"), 1), global::evtedor.ChestAddReason.Offer);
			}
			
			global::haxe.root.Array consumables = (global::haxe.root.Array) field(rewards, "heroBoostConsumables");
			if (consumables != null && consumables.length > 0) {
				for (int i = 0; i < consumables.length; i++) {
					this.context.modules.heroes.addHeroBoostConsumables(global::haxe.lang.Runtime.toString(field(consumables.__get(i), "id")), toInt(field(consumables.__get(i), "count"), 1));
				}
				
				this.context.storage.changes.push(global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.OfferConsumablesAdded(packId, consumables)));
			}
			
			global::haxe.root.Array heroes = (global::haxe.root.Array) field(rewards, "heroes");
			for (int i = 0; heroes != null && i < heroes.length; i++) {
				object result = this.context.modules.heroes.addHero(global::haxe.lang.Runtime.toString(field(heroes.__get(i), "id")), field(heroes.__get(i), "boost"), global::evtedor.modules.heroModule.AddHeroDuplicateMode.Normal);
				this.context.storage.changes.push(global::elravan.core.Change.ClientEvent(global::evtedor.ClientEvent.OfferHeroAdded(packId, result)));
			}
			
			if (toInt(field(rewards, "realBonus")) > 0) {
				this.context.modules.player.addResource("real", toInt(field(rewards, "realBonus")), global::evtedor.ResourceChangeReason.Offer(packId));
			}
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
