namespace evtedor.battle {
	/// <summary>
	/// What a battle starts from: the map, the defender's objects and heroes, the attacker's
	/// squads, energy (x100) and perks, and the random seed.
	/// </summary>
	public class InitState : global::haxe.lang.HxObject {
		public InitState() {
		}

		public int seed;

		public string mapId;

		public int energy;

		public global::haxe.ds.StringMap actions;

		public global::haxe.root.Array objects;

		public global::haxe.root.Array squads;

		public global::haxe.root.Array heroes;

		public global::haxe.ds.StringMap attackerPerks;

		public global::haxe.ds.StringMap defenderPerks;

		public string attackFlagIcon;

		public string defenceFlagIcon;
	}
}
