namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the attack rate: the attack period drops by power percent.
	/// </summary>
	public class UnitBoostAttackSpeed : UnitBoost {
		public UnitBoostAttackSpeed() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.period -= power;
		}
	}
}
