namespace evtedor._Rarity {
	/// <summary>
	/// The hero rarities from lowest to highest; a rarity's index is its rank.
	/// </summary>
	public class Rarity_Impl_ {
		public static readonly global::haxe.root.Array order = new global::haxe.root.Array(new object[]{"common", "rare", "epic", "legendary"});
	}
}
