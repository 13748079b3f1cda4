namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the energy the units win by destroying buildings (x100).
	/// </summary>
	public class UnitBoostEnergyGain : UnitBoost {
		public UnitBoostEnergyGain() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.energyGain += power;
		}
	}
}
