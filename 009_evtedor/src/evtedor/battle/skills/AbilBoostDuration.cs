namespace evtedor.battle.skills {
	/// <summary>
	/// Lengthens the action's duration by power percent.
	/// </summary>
	public class AbilBoostDuration : AbilBoost {
		public AbilBoostDuration() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.duration += stats.duration * power / 100;
		}
	}
}
