/*
 * Builds a bounding-box tree over map items by repeatedly splitting their indices at the midpoint
 * of each node's longer side. Nodes sit in a flat array in depth-first order. build must run
 * before query, which visits nearer nodes first and lets the callback shrink or stop the search.
 */
namespace evtedor.battle {
	/// <summary>
	/// Bounding-volume tree over the client map's items, keyed by each item's index in the array
	/// it was built from; laid out like BVH_evtedor_battle_entities_MapObject.
	/// </summary>
	public class BVH_evtedor__ClientMapHelper_MapItem : global::haxe.lang.HxObject {
		public BVH_evtedor__ClientMapHelper_MapItem(object leafSize) {
			// leafSize defaults to 4 when null; a range of at most that many items becomes a leaf.
			this.leafSize = leafSize == null ? 4 : global::haxe.lang.Runtime.toInt(leafSize);
			this.ids = new int[0];
			this.tree = new BVHNode[0];
		}

		public int leafSize;

		public int[] ids;

		public BVHNode[] tree;

		public virtual void build(global::evtedor._ClientMapHelper.MapItem[] items) {
			int count = items.Length;
			this.ids = new int[count];
			for (int i = 0; i < count; i++) {
				this.ids[i] = i;
			}
			// Each split leaves at least one item on each side, so a subtree over k items needs at
			// most 2k-1 nodes. Slots stay null when leaves hold several items.
			this.tree = new BVHNode[count > 0 ? 2 * count - 1 : 0];
			if (count > 0) {
				this._build(items, 0, count, 0);
			}
		}

		public virtual void _build(global::evtedor._ClientMapHelper.MapItem[] items, int begin, int end, int node) {
			BVHNode n = this.tree[node] = new BVHNode();
			n.begin = begin;
			n.end = end;
			global::evtedor._ClientMapHelper.MapItem o = items[this.ids[begin]];
			n.minX = o.minX;
			n.minY = o.minY;
			n.maxX = o.maxX;
			n.maxY = o.maxY;
			for (int i = begin + 1; i < end; i++) {
				o = items[this.ids[i]];
				if (o.minX < n.minX) n.minX = o.minX;
				if (o.minY < n.minY) n.minY = o.minY;
				if (o.maxX > n.maxX) n.maxX = o.maxX;
				if (o.maxY > n.maxY) n.maxY = o.maxY;
			}
			if (end - begin <= this.leafSize) {
				return;
			}
			// The split compares item positions (posX or posY), not item bounds, against the
			// midpoint of the node's box.
			bool xSplit = n.maxX - n.minX > n.maxY - n.minY;
			int splitV = xSplit ? (n.maxX + n.minX) / 2 : (n.maxY + n.minY) / 2;
			int a = begin;
			for (int i = begin; i < end; i++) {
				o = items[this.ids[i]];
				if ((xSplit ? o.posX : o.posY) < splitV) {
					int tmp = this.ids[a];
					this.ids[a] = this.ids[i];
					this.ids[i] = tmp;
					a++;
				}
			}
			// If every item fell on one side, one item is moved across so both halves are
			// non-empty and the recursion always ends.
			if (a == begin) a++;
			else if (a == end) a--;
			n.left = node + 1;
			// The left subtree takes 2k-1 slots for its k items. Example: node 0 with a-begin of 4
			// puts left at 1 and right at 8.
			n.right = node + 1 + (2 * (a - begin) - 1);
			this._build(items, begin, a, n.left);
			this._build(items, a, end, n.right);
		}

		/// <summary>
		/// callback gets each item index in the leaves within rangeSq of the point and returns the
		/// new rangeSq; a negative one stops the search.
		/// </summary>
		public virtual int query(int posX, int posY, int rangeSq, global::haxe.lang.Function callback) {
			if (this.ids.Length <= 0) {
				return rangeSq;
			}
			// An empty tree returns rangeSq unchanged and never calls the callback.
			return this._query(posX, posY, rangeSq, this.tree[0], callback);
		}

		public virtual int _query(int posX, int posY, int rangeSq, BVHNode n, global::haxe.lang.Function callback) {
			if (n.end - n.begin <= this.leafSize) {
				for (int i = n.begin; i < n.end && rangeSq >= 0; i++) {
					// Each callback result replaces rangeSq, so a hit can narrow the search radius
					// for the rest of the walk.
					rangeSq = (int) callback.__hx_invoke1_f(this.ids[i], global::haxe.lang.Runtime.undefined);
				}
				return rangeSq;
			}
			BVHNode c1 = this.tree[n.left];
			BVHNode c2 = this.tree[n.right];
			int d1 = BVH_evtedor_battle_entities_MapObject.distSq(posX, posY, c1);
			int d2 = BVH_evtedor_battle_entities_MapObject.distSq(posX, posY, c2);
			// The child nearer by distSq is visited first; on a tie the right child goes first.
			if (d2 <= d1) {
				BVHNode t = c1; c1 = c2; c2 = t;
				int td = d1; d1 = d2; d2 = td;
			}
			if (d1 <= rangeSq) {
				rangeSq = this._query(posX, posY, rangeSq, c1, callback);
				// The second child is visited only if the search was not stopped and the child is
				// still within the possibly narrowed range.
				if (rangeSq >= 0 && d2 <= rangeSq) {
					rangeSq = this._query(posX, posY, rangeSq, c2, callback);
				}
			}
			return rangeSq;
		}
	}
}
