/*
 * Adds power straight onto the speed stat of the units this boost reaches.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts move speed.
	/// </summary>
	public class UnitBoostSpeed : UnitBoost {
		public UnitBoostSpeed() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.speed += power;
		}
	}
}
