namespace evtedor.battle.skills {
	/// <summary>
	/// A hero skill or a perk. power is the hero's skill power, or the perk's value in percent.
	/// A plain SkillDef does nothing.
	/// </summary>
	public class SkillDef : global::haxe.lang.HxObject {
		public SkillDef() {
		}

		/// <summary>
		/// What the skill does to the hero unit it belongs to, once deployed.
		/// </summary>
		public virtual void applySelf(global::evtedor.battle.entities.Unit unit, int power) {
		}
	}
}
