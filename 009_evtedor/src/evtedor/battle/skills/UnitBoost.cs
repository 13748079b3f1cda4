namespace evtedor.battle.skills {
	/// <summary>
	/// Raises one of the attacker's unit stats by power percent, before the units are made: for
	/// the units of the hero's squad, or of every squad when global; only units of unitId where
	/// set; the hero as well when hero is set.
	/// </summary>
	public class UnitBoost : SkillDef {
		public UnitBoost() {
		}

		public string unitId;

		public bool @global;

		public bool hero;

		/// <summary>
		/// Adds power to the percent bonus this boost raises.
		/// </summary>
		public virtual void mod(global::evtedor.battle.UnitStats stats, int power) {
		}
	}
}
