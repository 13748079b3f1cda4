/*
 * Plain holder of one action level's integers, filled in after construction.
 */
namespace evtedor.battle {
	public class ActionLevelDef : global::haxe.lang.HxObject {
		public ActionLevelDef() {
		}

		public int duration;

		public int damage;

		public int count;

		public int cooldown;

		public int cooldownInc;
	}
}
