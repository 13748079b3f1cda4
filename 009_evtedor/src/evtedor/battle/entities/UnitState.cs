namespace evtedor.battle.entities {
	/// <summary>
	/// What a unit is doing. Compared by reference.
	/// </summary>
	public class UnitState {
		private UnitState(string name) {
			this.name = name;
		}

		public readonly string name;

		public static readonly UnitState DEPLOYING = new UnitState("DEPLOYING");

		public static readonly UnitState IDLE = new UnitState("IDLE");

		public static readonly UnitState MOVING = new UnitState("MOVING");

		public static readonly UnitState ATTACKING = new UnitState("ATTACKING");

		/// <summary>
		/// A defender that waits for an attacker to come within its aggro range.
		/// </summary>
		public static readonly UnitState INACTIVE = new UnitState("INACTIVE");

		public static readonly UnitState RETREATED = new UnitState("RETREATED");

		public static readonly UnitState DEAD = new UnitState("DEAD");

		public override string ToString() {
			return this.name;
		}
	}
}
