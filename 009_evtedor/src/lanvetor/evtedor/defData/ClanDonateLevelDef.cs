/*
 * Builds one donate level from a dynamic object. exp and limitResources are required.
 * limitResources becomes a dictionary keyed by the field names of its sub-object, each value
 * passed through toInt. rewards is optional and stays null when absent; otherwise it is an array
 * with one ClanDonateLevelDef_rewards_element per source entry, in source order.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One level of a player's donations to the clan: the donate experience it starts at and how
	/// much of each resource may be donated per period, and what reaching it gives.
	/// </summary>
	public class ClanDonateLevelDef
	{
		public ClanDonateLevelDef(object value) {
			// The double from getField_f is cast to int, dropping any fraction.
			this._exp = (int) Runtime.getField_f(value, "exp", 5049501, true);
			object limitResourcesSource = Runtime.getField(value, "limitResources", 336615722, true);
			System.Collections.Generic.Dictionary<string, int> limitResourcesMap = new System.Collections.Generic.Dictionary<string, int>();
			// Each field name is a key; Dictionary.Add throws if one repeats.
			haxe.root.Array limitResourcesKeys = haxe.root.Reflect.fields(limitResourcesSource);
			for (int i = 0; i < limitResourcesKeys.length; i++) {
				string key = Runtime.toString(limitResourcesKeys.__get(i));
				limitResourcesMap.Add(key, Runtime.toInt(haxe.root.Reflect.field(limitResourcesSource, key)));
			}
			this._limitResources = limitResourcesMap;
			if (haxe.root.Reflect.hasField(value, "rewards")) {
				haxe.root.Array rewardsSource = (haxe.root.Array) Runtime.getField(value, "rewards", 733865508, true);
				// The array is sized to the source length and filled by index, so order is kept;
				// an empty source gives an empty array, not null.
				this._rewards = new ClanDonateLevelDef_rewards_element[rewardsSource.length];
				for (int i = 0; i < rewardsSource.length; i++) {
					this._rewards[i] = new ClanDonateLevelDef_rewards_element(rewardsSource.__get(i));
				}
			}
		}

		public int exp
		{
			get { return this._get_exp(); }
		}

		public System.Collections.Generic.Dictionary<string, int> limitResources
		{
			get { return this._get_limitResources(); }
		}

		public ClanDonateLevelDef_rewards_element[] rewards
		{
			get { return this._rewards; }
		}

		protected int _get_exp() {
			return this._exp;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_limitResources() {
			return this._limitResources;
		}

		protected int _exp;
		protected System.Collections.Generic.Dictionary<string, int> _limitResources;
		protected ClanDonateLevelDef_rewards_element[] _rewards;
	}
}
