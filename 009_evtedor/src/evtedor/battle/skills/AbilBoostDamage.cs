namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the action's damage.
	/// </summary>
	public class AbilBoostDamage : AbilBoost {
		public AbilBoostDamage() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.damage += power;
		}
	}
}
