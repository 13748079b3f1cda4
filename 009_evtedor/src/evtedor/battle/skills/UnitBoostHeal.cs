/*
 * mod adds power to the unit stats' heal unchanged; a power of 5 adds 5.
 */
namespace evtedor.battle.skills {
	/// <summary>
	/// Boosts healing.
	/// </summary>
	public class UnitBoostHeal : UnitBoost {
		public UnitBoostHeal() {
		}

		public override void mod(global::evtedor.battle.UnitStats stats, int power) {
			stats.heal += power;
		}
	}
}
