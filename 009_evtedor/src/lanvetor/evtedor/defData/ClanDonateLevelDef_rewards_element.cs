using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One reward of a donate level: how many of what (a chest or a hero boost consumable).
	/// </summary>
	public class ClanDonateLevelDef_rewards_element
	{
		public ClanDonateLevelDef_rewards_element(object value) {
			this._count = (int) Runtime.getField_f(value, "count", 1248019663, true);
			this._type = new ClanDonateLevelDef_rewards_element_type(Runtime.getField(value, "type", 1292432058, true));
		}

		public int count
		{
			get { return this._count; }
		}

		public ClanDonateLevelDef_rewards_element_type type
		{
			get { return this._type; }
		}

		protected int _count;
		protected ClanDonateLevelDef_rewards_element_type _type;
	}
}
