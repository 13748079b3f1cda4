/*
 * Map listener that turns generator changes into a full rate recalculation. Added, removed and
 * level-changed items all go through update, and rebuild recalculates unconditionally. Item state
 * changes are ignored.
 */
namespace evtedor.modules {
	/// <summary>
	/// Recomputes the player's resource rates whenever a resource generator is placed, removed or
	/// changes level.
	/// </summary>
	public class ResGeneratorLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		public ResGeneratorLevelListener(global::evtedor.Context context) {
			this.context = context;
		}
		
		
		public global::evtedor.Context context;
		
		public virtual void update(object item) {
			// Items that don't cast to ResGenerator pass through without any recalculation.
			if (global::evtedor.CastTools.as_ResGenerator(item) != null) {
				this.context.modules.player.updateResourceRates(null);
			}
		}
		
		
		public virtual void itemAdded(object item) {
			this.update(item);
		}
		
		
		public virtual void itemRemoved(object item) {
			this.update(item);
		}
		
		
		public virtual void itemLevelChanged(object item, int oldLevel) {
			this.update(item);
		}
		
		
		public virtual void itemStateChanged(object item, object oldState) {
		}
		
		
		public virtual void rebuild() {
			this.context.modules.player.updateResourceRates(null);
		}
	}
}
