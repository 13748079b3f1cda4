namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the fire rate: the attack period drops by power percent.
	/// </summary>
	public class BuildingBoostAttackSpeed : BuildingBoost {
		public BuildingBoostAttackSpeed() {
		}

		public override void mod(global::evtedor.battle.MapObjectStats stats, int power) {
			stats.period -= power;
		}
	}
}
