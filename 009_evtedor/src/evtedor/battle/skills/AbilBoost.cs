namespace evtedor.battle.skills {
	/// <summary>
	/// Raises a stat of the player's action abil: by power percent, or by power units for a count.
	/// </summary>
	public class AbilBoost : SkillDef {
		public AbilBoost() {
		}

		public string abil;

		public virtual void mod(global::evtedor.battle.AbilStats stats, int power) {
		}
	}
}
