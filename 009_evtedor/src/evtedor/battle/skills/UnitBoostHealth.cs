/*
 * mod adds power to the unit stats' health unchanged; a power of 5 adds 5.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts health.
	/// </summary>
	public class UnitBoostHealth : UnitBoost {
		public UnitBoostHealth() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.health += power;
		}
	}
}
