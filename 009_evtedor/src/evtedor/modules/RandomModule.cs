using static evtedor.modules.ModuleTools;

namespace evtedor.modules {
	/// <summary>
	/// The seeded generator of the shared logic. Its seed lives in the player's state (self.randomSeed),
	/// so the client and the server draw the same numbers for the same commands.
	/// </summary>
	public class RandomModule : global::haxe.lang.HxObject {
		public RandomModule(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		/// <summary>
		/// A number in [0, 1): one Park-Miller step of the stored seed.
		/// </summary>
		public virtual double random() {
			long seed = toInt(this.context.storage._get(path("self", "randomSeed")), 1);
			if (seed <= 0) {
				seed = seed + 2147483646 + 1;
			}
			
			long next = (seed * 16807) % 2147483647;
			this.context.storage._set(path("self", "randomSeed"), (int) next);
			return (next - 1) / 2147483646.0;
		}
		
		
		/// <summary>
		/// Picks one of the items with a chance proportional to weight(item).
		/// </summary>
		public virtual object weightedRandom(global::haxe.root.Array items, global::haxe.lang.Function weight) {
			double total = 0.0;
			for (int i = 0; i < items.length; i++) {
				total += weight.__hx_invoke1_f(0.0, items.__get(i));
			}
			
			double roll = this.random() * total;
			for (int i = 0; i < items.length; i++) {
				roll -= weight.__hx_invoke1_f(0.0, items.__get(i));
				if (roll < 0.0) {
					return items.__get(i);
				}
			}
			
			return items.length > 0 ? items.__get(items.length - 1) : null;
		}
	}
}
