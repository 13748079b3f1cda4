namespace evtedor.battle {
	/// <summary>
	/// Bounding-volume tree over map objects, keyed by each object's index in the objects array.
	/// Node boxes bound the objects' ext boxes. Laid out like KDTree_evtedor_battle_entities_Unit:
	/// preorder, 2n-1 slots, each node covering ids[begin..end).
	/// </summary>
	public class BVH_evtedor_battle_entities_MapObject : global::haxe.lang.HxObject {
		public BVH_evtedor_battle_entities_MapObject(object leafSize) {
			this.leafSize = leafSize == null ? 4 : global::haxe.lang.Runtime.toInt(leafSize);
			this.ids = new int[0];
			this.tree = new BVHNode[0];
		}

		public int leafSize;

		public int[] ids;

		public BVHNode[] tree;

		public virtual void build(global::evtedor.battle.entities.MapObject[] objects) {
			int count = objects.Length;
			this.ids = new int[count];
			for (int i = 0; i < count; i++) {
				this.ids[i] = i;
			}
			this.tree = new BVHNode[count > 0 ? 2 * count - 1 : 0];
			if (count > 0) {
				this._build(objects, 0, count, 0);
			}
		}

		public virtual void _build(global::evtedor.battle.entities.MapObject[] objects, int begin, int end, int node) {
			BVHNode n = this.tree[node] = new BVHNode();
			n.begin = begin;
			n.end = end;
			global::evtedor.battle.entities.MapObject o = objects[this.ids[begin]];
			n.minX = o.extMinX;
			n.minY = o.extMinY;
			n.maxX = o.extMaxX;
			n.maxY = o.extMaxY;
			for (int i = begin + 1; i < end; i++) {
				o = objects[this.ids[i]];
				if (o.extMinX < n.minX) n.minX = o.extMinX;
				if (o.extMinY < n.minY) n.minY = o.extMinY;
				if (o.extMaxX > n.maxX) n.maxX = o.extMaxX;
				if (o.extMaxY > n.maxY) n.maxY = o.extMaxY;
			}
			if (end - begin <= this.leafSize) {
				return;
			}
			// Split on the wider axis at the middle of the box, by object centre.
			bool xSplit = n.maxX - n.minX > n.maxY - n.minY;
			int splitV = xSplit ? (n.maxX + n.minX) / 2 : (n.maxY + n.minY) / 2;
			int a = begin;
			for (int i = begin; i < end; i++) {
				o = objects[this.ids[i]];
				if ((xSplit ? o.posX : o.posY) < splitV) {
					int tmp = this.ids[a];
					this.ids[a] = this.ids[i];
					this.ids[i] = tmp;
					a++;
				}
			}
			// Both halves must hold at least one object so the recursion ends.
			if (a == begin) a++;
			else if (a == end) a--;
			n.left = node + 1;
			n.right = node + 1 + (2 * (a - begin) - 1);
			this._build(objects, begin, a, n.left);
			this._build(objects, a, end, n.right);
		}

		/// <summary>
		/// callback gets each object index in the leaves that lie within rangeSq of the point and
		/// returns the new rangeSq; a negative one stops the search. The last rangeSq is returned.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback) {
			if (this.ids.Length <= 0) {
				return rangeSq;
			}
			return this._query(posX, posY, rangeSq, this.tree[0], callback);
		}

		public virtual int _query(int posX, int posY, int rangeSq, BVHNode n, global::haxe.lang.Function callback) {
			if (n.end - n.begin <= this.leafSize) {
				for (int i = n.begin; i < n.end && rangeSq >= 0; i++) {
					rangeSq = (int) callback.__hx_invoke1_f(this.ids[i], global::haxe.lang.Runtime.undefined);
				}
				return rangeSq;
			}
			BVHNode c1 = this.tree[n.left];
			BVHNode c2 = this.tree[n.right];
			int d1 = BVH_evtedor_battle_entities_MapObject.distSq(posX, posY, c1);
			int d2 = BVH_evtedor_battle_entities_MapObject.distSq(posX, posY, c2);
			if (d2 <= d1) {
				BVHNode t = c1; c1 = c2; c2 = t;
				int td = d1; d1 = d2; d2 = td;
			}
			if (d1 <= rangeSq) {
				rangeSq = this._query(posX, posY, rangeSq, c1, callback);
				if (rangeSq >= 0 && d2 <= rangeSq) {
					rangeSq = this._query(posX, posY, rangeSq, c2, callback);
				}
			}
			return rangeSq;
		}

		/// <summary>
		/// True once callback says true for an object in a leaf whose box, widened by ext, the
		/// segment crosses.
		/// </summary>
		public virtual bool raycast(int q1X, int q1Y, int q2X, int q2Y, int ext, global::haxe.lang.Function callback) {
			if (this.ids.Length <= 0) {
				return false;
			}
			return this._raycast(q1X, q1Y, q2X, q2Y, ext, this.tree[0], callback);
		}

		public virtual bool _raycast(int q1X, int q1Y, int q2X, int q2Y, int ext, BVHNode n, global::haxe.lang.Function callback) {
			int minX = n.minX - ext;
			int minY = n.minY - ext;
			int maxX = n.maxX + ext;
			int maxY = n.maxY + ext;
			int dx = q2X - q1X;
			int dy = q2Y - q1Y;
			int lx = maxX - minX;
			int ly = maxY - minY;
			int xh = q1X * 2 + dx - (minX + maxX);
			int yh = q1Y * 2 + dy - (minY + maxY);
			double adx = global::System.Math.Abs((double) dx);
			double ady = global::System.Math.Abs((double) dy);
			if (!(global::System.Math.Abs((double) xh) <= lx + adx && global::System.Math.Abs((double) yh) <= ly + ady && global::System.Math.Abs((double) dx * yh - (double) dy * xh) <= lx * ady + ly * adx)) {
				return false;
			}
			if (n.end - n.begin <= this.leafSize) {
				for (int i = n.begin; i < n.end; i++) {
					if (global::haxe.lang.Runtime.toBool(callback.__hx_invoke1_o(this.ids[i], global::haxe.lang.Runtime.undefined))) {
						return true;
					}
				}
				return false;
			}
			return this._raycast(q1X, q1Y, q2X, q2Y, ext, this.tree[n.left], callback) || this._raycast(q1X, q1Y, q2X, q2Y, ext, this.tree[n.right], callback);
		}

		/// <summary>
		/// Squared distance from a point to a node's box; 0 inside.
		/// </summary>
		public static int distSq(int x, int y, BVHNode n) {
			int dx = x < n.minX ? n.minX - x : (x > n.maxX ? x - n.maxX : 0);
			int dy = y < n.minY ? n.minY - y : (y > n.maxY ? y - n.maxY : 0);
			return dx * dx + dy * dy;
		}
	}
}
