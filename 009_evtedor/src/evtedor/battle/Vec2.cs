namespace evtedor.battle {
	/// <summary>
	/// Integer 2D point or direction in map units (8 a cell).
	/// </summary>
	public class Vec2 : global::haxe.lang.HxObject {
		public Vec2(object _x, object _y) {
			this.x = _x == null ? 0 : global::haxe.lang.Runtime.toInt(_x);
			this.y = _y == null ? 0 : global::haxe.lang.Runtime.toInt(_y);
		}

		public int x;

		public int y;

		public virtual string toString() {
			return "{x: " + this.x + ", y: " + this.y + "}";
		}
	}
}
