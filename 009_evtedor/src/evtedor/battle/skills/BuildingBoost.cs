namespace evtedor.battle.skills {
	/// <summary>
	/// Raises one stat of the defender's map objects by power percent: a defending hero's for the
	/// objects within radius (hundredths of a cell) of it, a perk's for all. Only objects of def
	/// and of battle type type, where set.
	/// </summary>
	public class BuildingBoost : SkillDef {
		public BuildingBoost() {
		}

		public int radius;

		public string type;

		public string def;

		/// <summary>
		/// Adds power to the percent bonus this boost raises.
		/// </summary>
		public virtual void mod(global::evtedor.battle.MapObjectStats stats, int power) {
		}

		public virtual void applyDefender(int posX, int posY, int power) {
			int range = this.radius * 8 / 100;
			int rangeSq = range * range;
			global::evtedor.battle.State.instance.objBVH.query(posX, posY, rangeSq, new BuildingBoost_applyDefender_134__Fun(rangeSq, rangeSq, power, posY, posX, this));
		}
	}
}
