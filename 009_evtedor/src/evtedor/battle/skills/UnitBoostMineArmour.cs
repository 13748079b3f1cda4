namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts mine armour: mines hurt the units power percent less.
	/// </summary>
	public class UnitBoostMineArmour : UnitBoost {
		public UnitBoostMineArmour() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.mineArmour += power;
		}
	}
}
