/*
 * Holds the prefab ids for one state of a map item level: prefabId is read unconditionally, and
 * extraPrefabId only if the source object has that field.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;

	public class MapItemStateDef {
		public MapItemStateDef(object value) {
			unchecked {
				// Without an extraPrefabId field the value stays null, so callers must treat null
				// as having no extra prefab.
				if (global::haxe.root.Reflect.hasField(value, "extraPrefabId")) {
					this._extraPrefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "extraPrefabId", ((int) (196944431)), true))) );
				}
				
				this._prefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "prefabId", ((int) (1744026495)), true))) );
			}
		}
		
		protected string _extraPrefabId;
		
		protected string _prefabId;
		
		public string prefabId {
			get {
				return this._get_prefabId();
			}
		}
		
		public string extraPrefabId {
			get {
				return this._get_extraPrefabId();
			}
		}
		
		protected string _get_extraPrefabId() {
			unchecked {
				return ((string) (this._extraPrefabId) );
			}
		}
		
		
		protected string _get_prefabId() {
			unchecked {
				return ((string) (this._prefabId) );
			}
		}
		
	}
}
