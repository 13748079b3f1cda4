namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the action's cooldown: it comes back power percent sooner.
	/// </summary>
	public class AbilBoostCooldown : AbilBoost {
		public AbilBoostCooldown() {
		}

		public override void mod(global::evtedor.battle.AbilStats stats, int power) {
			stats.cooldown -= power;
		}
	}
}
