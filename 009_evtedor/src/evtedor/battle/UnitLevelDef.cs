namespace evtedor.battle {
	/// <summary>
	/// Health, damage and heal of a unit at one level. A hero's is built at deploy from its state,
	/// with health and damage x100.
	/// </summary>
	public class UnitLevelDef : global::haxe.lang.HxObject {
		public UnitLevelDef() {
		}

		public int health;

		public int damage;

		public int heal;
	}
}
