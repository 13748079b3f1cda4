namespace evtedor.battle {
	/// <summary>
	/// Everything a battle reads and never changes, by id: maps, actions, map objects, units,
	/// heroes and skills.
	/// </summary>
	public class Defs : global::haxe.lang.HxObject {
		public Defs() {
		}

		public global::haxe.ds.StringMap maps;

		public global::haxe.ds.StringMap actions;

		public global::haxe.ds.StringMap objects;

		public global::haxe.ds.StringMap units;

		public global::haxe.ds.StringMap heroes;

		public global::haxe.ds.StringMap skills;

		/// <summary>
		/// A battle position (eighths of a map cell, as the units hold it) in map cells, as the
		/// view places things.
		/// </summary>
		public static global::evtedor.battle.Vec2f scale2real(int x, int y) {
			return new global::evtedor.battle.Vec2f(x / 8.0, y / 8.0);
		}
	}
}
