namespace evtedor.battle.entities {
	/// <summary>
	/// Anything on the battlefield: an id and a position in map units (8 a cell). _def is the
	/// UnitDef or MapObjectDef it was built from.
	/// </summary>
	public class Entity : global::haxe.lang.HxObject {
		public Entity() {
		}

		public int id;

		public int posX;

		public int posY;

		public object _def;

		public global::evtedor.battle.Vec2f pos {
			get { return new global::evtedor.battle.Vec2f(this.posX / 8.0, this.posY / 8.0); }
		}
	}
}
