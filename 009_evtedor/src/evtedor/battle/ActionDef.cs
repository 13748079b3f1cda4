namespace evtedor.battle {
	/// <summary>
	/// A player's battle action at the player's level. cost and costInc are energy x100; each use
	/// raises the cost by costInc.
	/// </summary>
	public class ActionDef : global::haxe.lang.HxObject {
		public ActionDef() {
		}

		public int cost;

		public int costInc;

		public int delay;

		public int spread;

		public int period;

		public int range;

		public string unit;

		public int rangeUnits;

		public int moveSpeedup;

		public int shotSpeedup;

		public global::haxe.ds.IntMap levels;

		/// <summary>
		/// The action's reach in hundredths of a cell.
		/// </summary>
		public virtual int getRealRange() {
			return this.range;
		}
	}
}
