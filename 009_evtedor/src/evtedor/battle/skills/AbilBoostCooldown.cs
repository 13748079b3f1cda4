namespace evtedor.battle.skills {
	/// <summary>
	/// Shortens the action's cooldown by power percent.
	/// </summary>
	public class AbilBoostCooldown : AbilBoost {
		public AbilBoostCooldown() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.cooldown -= stats.cooldown * power / 100;
		}
	}
}
