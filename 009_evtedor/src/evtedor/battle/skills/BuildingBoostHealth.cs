/*
 * mod adds power to the building stats' health unchanged; a power of 5 adds 5.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts health.
	/// </summary>
	public class BuildingBoostHealth : BuildingBoost {
		public BuildingBoostHealth() {
		}

		public override void mod(global::evtedor.battle.MapObjectStats stats, int power) {
			stats.health += power;
		}
	}
}
