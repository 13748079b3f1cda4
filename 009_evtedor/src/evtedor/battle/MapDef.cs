namespace evtedor.battle {
	/// <summary>
	/// A battle location: its contour, deploy zones and look.
	/// </summary>
	public class MapDef : global::haxe.lang.HxObject {
		public MapDef() {
		}

		public string deployTransport;

		/// <summary>
		/// Ids of the units that walk in from the map edge instead of being brought in.
		/// </summary>
		public global::haxe.root.Array selfdeployed;

		public ContourDef contour;

		public ContourDef[] wasteland;

		public ContourDef[] deploy;

		public string terrainType;

		public string prefab;
	}
}
