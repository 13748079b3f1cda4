/*
 * mod adds power to the building stats' damage unchanged; a power of 5 adds 5.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts damage.
	/// </summary>
	public class BuildingBoostDamage : BuildingBoost {
		public BuildingBoostDamage() {
		}

		public override void mod(global::evtedor.battle.MapObjectStats stats, int power) {
			stats.damage += power;
		}
	}
}
