namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts the duration of the effects the objects cast.
	/// </summary>
	public class BuildingBoostDuration : BuildingBoost {
		public BuildingBoostDuration() {
		}

		public override void mod(global::evtedor.battle.MapObjectStats stats, int power) {
			stats.duration += power;
		}
	}
}
