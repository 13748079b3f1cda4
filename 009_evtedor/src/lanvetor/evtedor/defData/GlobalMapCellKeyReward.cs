/*
 * Holds the reward of a key cell repair: an optional ability string and an optional deploy type
 * string. Each is read only when its field exists, so either, both or neither may be null.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellKeyReward
	{
		public GlobalMapCellKeyReward(object value) {
			if (haxe.root.Reflect.hasField(value, "ability")) {
				this._ability = Runtime.toString(Runtime.getField(value, "ability", 761356714, true));
			}

			if (haxe.root.Reflect.hasField(value, "deployType")) {
				this._deployType = Runtime.toString(Runtime.getField(value, "deployType", 745579649, true));
			}
		}

		public string deployType
		{
			get { return this._get_deployType(); }
		}

		public string ability
		{
			get { return this._get_ability(); }
		}

		protected string _get_ability() {
			return this._ability;
		}

		protected string _get_deployType() {
			return this._deployType;
		}

		protected string _ability;
		protected string _deployType;
	}
}
