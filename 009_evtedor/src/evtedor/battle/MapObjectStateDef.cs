/*
 * Pairs a map object state's prefab with its extra prefab, both set by the constructor.
 */
namespace evtedor.battle {
	public class MapObjectStateDef : global::haxe.lang.HxObject {
		public MapObjectStateDef(string prefab, string extraPrefab) {
			this.prefab = prefab;
			this.extraPrefab = extraPrefab;
		}

		public string prefab;

		public string extraPrefab;
	}
}
