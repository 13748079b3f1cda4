/*
 * mod adds power to the unit stats' damage unchanged; a power of 5 adds 5.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts damage.
	/// </summary>
	public class UnitBoostDamage : UnitBoost {
		public UnitBoostDamage() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.damage += power;
		}
	}
}
