namespace evtedor.battle.entities {
	/// <summary>
	/// The defender's headquarters: it shoots like a turret, and the battle is won when it falls.
	/// </summary>
	public class HQ : Turret {
		public HQ(global::evtedor.battle.MapObjectDef def, global::evtedor.battle.ObjectState state, int id) : base(def, state, id) {
		}
	}
}
