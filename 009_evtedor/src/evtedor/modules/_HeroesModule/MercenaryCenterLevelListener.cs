/*
 * Follows map changes and mirrors the level of any item with defId mercenaryCenter into
 * self.mercenaryCenterLevel. Adding or leveling such an item writes its level, removing it writes
 * -1, and state changes are ignored.
 */
namespace evtedor.modules._HeroesModule {
	/// <summary>
	/// Keeps self.mercenaryCenterLevel (the hero level cap's source) in step with the mercenary
	/// center on the map; -1 when there is none.
	/// </summary>
	public class MercenaryCenterLevelListener : global::haxe.lang.HxObject, global::evtedor.modules.IMapChangeListener {
		public MercenaryCenterLevelListener(global::elravan.core.DataStorage storage) {
			this.storage = storage;
		}
		
		
		public global::elravan.core.DataStorage storage;
		
		public virtual bool isMercenaryCenter(object item) {
			return global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(item, "defId")) == "mercenaryCenter";
		}
		
		
		public virtual void itemAdded(object item) {
			// An added item is handled as a level change, so a new mercenary center writes its
			// level; the old-level argument is not used.
			this.itemLevelChanged(item, 0);
		}
		
		
		public virtual void itemRemoved(object item) {
			if (this.isMercenaryCenter(item)) {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "mercenaryCenterLevel"}), -1);
			}
		}
		
		
		public virtual void itemLevelChanged(object item, int oldLevel) {
			if (this.isMercenaryCenter(item)) {
				this.storage._set(new global::haxe.root.Array(new object[]{"self", "mercenaryCenterLevel"}), global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(item, "level")));
			}
		}
		
		
		public virtual void itemStateChanged(object item, object oldState) {
		}
		
		
		/// <summary>
		/// Rescans every map item and writes only when it finds a mercenary center. With none on
		/// the map, the stored value stays as it was.
		/// </summary>
		public virtual void rebuild() {
			object items = this.storage._get(new global::haxe.root.Array(new object[]{"map", "items"}));
			global::haxe.root.Array ids = items == null ? new global::haxe.root.Array(new object[]{}) : global::haxe.root.Reflect.fields(items);
			for (int i = 0; i < ids.length; i++) {
				this.itemLevelChanged(global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(ids.__get(i))), 0);
			}
		}
	}
}
