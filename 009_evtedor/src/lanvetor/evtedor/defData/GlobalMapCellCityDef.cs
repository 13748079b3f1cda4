/*
 * Parses a city cell of the global map on top of GlobalMapCellStoryDef, and through it
 * GlobalMapCellDef; those constructors run first and read the shared cell fields. It adds an
 * attack restriction, an optional first-time reward map, an optional minimum NPC rating, a name
 * and a rate map. The optional members stay null when absent. rate is read unconditionally and is
 * empty rather than null when its source object has no fields.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellCityDef : GlobalMapCellStoryDef
	{
		public GlobalMapCellCityDef(object value) : base(value) {
			// attackRestriction is wrapped in RestrictionsDef without a hasField check, unlike the
			// buy and fog restrictions in the base class.
			this._attackRestriction = new RestrictionsDef(Runtime.getField(value, "attackRestriction", 972493092, true));
			if (haxe.root.Reflect.hasField(value, "firstReward")) {
				object source = Runtime.getField(value, "firstReward", 1874611135, true);
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}

				this._firstReward = result;
			}

			if (haxe.root.Reflect.hasField(value, "minimumNpcRating")) {
				// Converted with Runtime.toInt from the generic field value; it stays null when
				// "minimumNpcRating" is missing.
				this._minimumNpcRating = Runtime.toInt(Runtime.getField(value, "minimumNpcRating", 1099731248, true));
			}

			this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
			object source1 = Runtime.getField(value, "rate", 1269060320, true);
			System.Collections.Generic.Dictionary<string, int> result1 = new System.Collections.Generic.Dictionary<string, int>();
			int index1 = 0;
			haxe.root.Array keys1 = haxe.root.Reflect.fields(source1);
			while (index1 < keys1.length) {
				string key1 = Runtime.toString(keys1.__get(index1));
				++index1;
				result1.Add(key1, Runtime.toInt(haxe.root.Reflect.field(source1, key1)));
			}

			// rate and firstReward share the same shape, string keys to integer amounts, but only
			// firstReward may be left null.
			this._rate = result1;
		}

		public System.Collections.Generic.Dictionary<string, int> rate
		{
			get { return this._get_rate(); }
		}

		public string name
		{
			get { return this._get_name(); }
		}

		public int? minimumNpcRating
		{
			get { return this._get_minimumNpcRating(); }
		}

		public System.Collections.Generic.Dictionary<string, int> firstReward
		{
			get { return this._get_firstReward(); }
		}

		public RestrictionsDef attackRestriction
		{
			get { return this._get_attackRestriction(); }
		}

		protected RestrictionsDef _get_attackRestriction() {
			return this._attackRestriction;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_firstReward() {
			return this._firstReward;
		}

		protected int? _get_minimumNpcRating() {
			return this._minimumNpcRating;
		}

		protected string _get_name() {
			return this._name;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_rate() {
			return this._rate;
		}

		protected RestrictionsDef _attackRestriction;
		protected System.Collections.Generic.Dictionary<string, int> _firstReward;
		protected int? _minimumNpcRating;
		protected string _name;
		protected System.Collections.Generic.Dictionary<string, int> _rate;
	}
}
