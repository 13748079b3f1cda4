namespace evtedor.battle {
	/// <summary>
	/// One level of a map object: its look in each state and the numbers its battle type uses.
	/// </summary>
	public class MapObjectLevelDef : global::haxe.lang.HxObject {
		public MapObjectLevelDef() {
		}

		public string prefab;

		public global::haxe.ds.StringMap states;

		public int health;

		public int damage;

		public int duration;

		public int burstLength;
	}
}
