using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// What a donate level reward is: a chest (a key of the defs' chests) or a hero boost
	/// consumable (a key of heroBoostConsumables); the other stays null.
	/// </summary>
	public class ClanDonateLevelDef_rewards_element_type
	{
		public ClanDonateLevelDef_rewards_element_type(object value) {
			if (haxe.root.Reflect.hasField(value, "chestId")) {
				this._chestId = Runtime.toString(Runtime.getField(value, "chestId", 499046652, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumable")) {
				this._heroBoostConsumable = Runtime.toString(Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
			}
		}

		public string chestId
		{
			get { return this._chestId; }
		}

		public string heroBoostConsumable
		{
			get { return this._heroBoostConsumable; }
		}

		protected string _chestId;
		protected string _heroBoostConsumable;
	}
}
