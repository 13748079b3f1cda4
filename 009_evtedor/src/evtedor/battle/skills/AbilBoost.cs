namespace evtedor.battle.skills {
	/// <summary>
	/// Raises a stat of the player's action abil by power.
	/// </summary>
	public class AbilBoost : SkillDef {
		public AbilBoost() {
		}

		public string abil;

		public virtual void mod(global::evtedor.battle.AbilStats stats, int power) {
		}
	}
}
