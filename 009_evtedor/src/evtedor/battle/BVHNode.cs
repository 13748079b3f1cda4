namespace evtedor.battle {
	/// <summary>
	/// A node of a bounding-volume tree: the box of the items ids[begin..end) and, for an inner
	/// node, the tree slots of its two children.
	/// </summary>
	public class BVHNode : global::haxe.lang.HxObject {
		public BVHNode() {
		}

		public int begin;

		public int end;

		public int minX;

		public int minY;

		public int maxX;

		public int maxY;

		public int left;

		public int right;
	}
}
