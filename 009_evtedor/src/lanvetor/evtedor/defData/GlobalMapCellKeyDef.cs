/*
 * Parses a key cell of the global map on top of the story cell fields: a name, a repair cost map,
 * a repair reward and a repair time. All four are read without presence checks. The reward is
 * parsed eagerly into GlobalMapCellKeyReward, whose own two members are optional.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellKeyDef : GlobalMapCellStoryDef
	{
		public GlobalMapCellKeyDef(object value) : base(value) {
			this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
			object source = Runtime.getField(value, "repairCost", 1843440186, true);
			System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
			int index = 0;
			haxe.root.Array keys = haxe.root.Reflect.fields(source);
			while (index < keys.length) {
				string key = Runtime.toString(keys.__get(index));
				++index;
				// Each cost value is converted with Runtime.toInt. An empty repairCost object
				// yields an empty dictionary, not null.
				result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
			}

			this._repairCost = result;
			this._repairReward = new GlobalMapCellKeyReward(Runtime.getField(value, "repairReward", 1727700124, true));
			// repairTime keeps the raw double from getField_f with no truncation, unlike the cast
			// integer fields in the other definitions.
			this._repairTime = Runtime.getField_f(value, "repairTime", 2031663098, true);
		}

		public double repairTime
		{
			get { return this._get_repairTime(); }
		}

		public GlobalMapCellKeyReward repairReward
		{
			get { return this._get_repairReward(); }
		}

		public System.Collections.Generic.Dictionary<string, int> repairCost
		{
			get { return this._get_repairCost(); }
		}

		public string name
		{
			get { return this._get_name(); }
		}

		protected string _get_name() {
			return this._name;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_repairCost() {
			return this._repairCost;
		}

		protected GlobalMapCellKeyReward _get_repairReward() {
			return this._repairReward;
		}

		protected double _get_repairTime() {
			return this._repairTime;
		}

		protected string _name;
		protected System.Collections.Generic.Dictionary<string, int> _repairCost;
		protected GlobalMapCellKeyReward _repairReward;
		protected double _repairTime;
	}
}
