namespace evtedor.battle.skills {
	/// <summary>
	/// Raises the action's damage by power percent.
	/// </summary>
	public class AbilBoostDamage : AbilBoost {
		public AbilBoostDamage() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.damage += stats.damage * power / 100;
		}
	}
}
