namespace evtedor.battle {
	/// <summary>
	/// Where a segment enters a box, as the fraction dt/dr of the segment (kept as two ints so
	/// hits compare by cross-multiplying). obj is the box's object, where known.
	/// </summary>
	public class HitResult {
		public HitResult(int dt, int dr, global::evtedor.battle.entities.MapObject obj) {
			this.dt = dt;
			this.dr = dr;
			this.obj = obj;
		}

		public readonly int dt;

		public readonly int dr;

		public readonly global::evtedor.battle.entities.MapObject obj;

		/// <summary>
		/// The segment starts inside the box: the earliest possible hit.
		/// </summary>
		public static readonly HitResult inside = new HitResult(0, 1, null);

		/// <summary>
		/// No hit: later than any real one.
		/// </summary>
		public static readonly HitResult failed = new HitResult(1, 0, null);
	}
}
