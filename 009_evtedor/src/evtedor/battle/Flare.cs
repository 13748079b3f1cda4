namespace evtedor.battle {
	/// <summary>
	/// A flare the player throws: the units it is given walk to its point before they fight
	/// again. Squads still deploying hold a reference and hand it their units as they land.
	/// </summary>
	public class Flare : global::haxe.lang.HxObject {
		public Flare(int x, int y) {
			this.x = x;
			this.y = y;
			this.refs = 1;
		}

		public int x;

		public int y;

		public int refs;

		public virtual void addUnit(global::evtedor.battle.entities.Unit unit) {
			unit.orderTargetPos(this.x, this.y, 2);
		}

		public virtual void addRef() {
			this.refs++;
		}

		public virtual void remRef() {
			this.refs--;
		}
	}
}
