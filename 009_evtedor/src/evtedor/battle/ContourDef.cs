namespace evtedor.battle {
	/// <summary>
	/// A closed polygon of Vec2 vertices in cells.
	/// </summary>
	public class ContourDef : global::haxe.lang.HxObject {
		public ContourDef() {
		}

		public global::haxe.root.Array verts;

		/// <summary>
		/// Even-odd test of the point against the polygon's edges.
		/// </summary>
		public virtual bool contains(double x, double y) {
			bool inside = false;
			int n = this.verts.length;
			for (int i = 0, j = n - 1; i < n; j = i++) {
				Vec2 a = (Vec2) this.verts.__get(i);
				Vec2 b = (Vec2) this.verts.__get(j);
				if ((a.y > y) != (b.y > y) && x < (b.x - a.x) * (y - a.y) / (double) (b.y - a.y) + a.x) {
					inside = !inside;
				}
			}
			return inside;
		}
	}
}
