namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts how many units the action brings.
	/// </summary>
	public class AbilBoostCount : AbilBoost {
		public AbilBoostCount() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.count += power;
		}
	}
}
