namespace evtedor.battle.skills {
	/// <summary>
	/// The hero blows up as it dies, dealing power damage to the defenders and buildings within
	/// range (map units).
	/// </summary>
	public class ExplodeOnDeath : SkillDef {
		public ExplodeOnDeath() {
		}

		public int range;

		public override void applySelf(global::evtedor.battle.entities.Unit unit, int power) {
			unit.explodeRange = this.range;
			unit.explodeDamage = power;
		}
	}
}
