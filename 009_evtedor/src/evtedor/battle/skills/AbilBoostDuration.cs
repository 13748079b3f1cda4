namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the action's duration.
	/// </summary>
	public class AbilBoostDuration : AbilBoost {
		public AbilBoostDuration() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.duration += power;
		}
	}
}
