/*
 * Builds a chest reward from a dynamic object and exposes it read-only. Each of hero, heroPart and
 * heroBoostConsumable is filled only when the source object has that field, so absent ones stay
 * null, and a reward may carry any mix of the three.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One reward a chest can give: a hero, hero parts or a hero boost consumable.
	/// </summary>
	public class ChestReward
	{
		public ChestReward(object value) {
			if (haxe.root.Reflect.hasField(value, "hero")) {
				// The raw sub-object is handed to ChestRewardCategory_reward_hero, which reads it
				// further.
				this._hero = new ChestRewardCategory_reward_hero(Runtime.getField(value, "hero", 1158363130, true));
			}

			if (haxe.root.Reflect.hasField(value, "heroBoostConsumable")) {
				this._heroBoostConsumable = Runtime.toString(Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
			}

			if (haxe.root.Reflect.hasField(value, "heroPart")) {
				this._heroPart = new HeroPartRewardDef(Runtime.getField(value, "heroPart", 1472908557, true));
			}
		}

		public ChestRewardCategory_reward_hero hero
		{
			get { return this._get_hero(); }
		}

		public string heroBoostConsumable
		{
			get { return this._get_heroBoostConsumable(); }
		}

		public HeroPartRewardDef heroPart
		{
			get { return this._get_heroPart(); }
		}

		protected ChestRewardCategory_reward_hero _get_hero() {
			return this._hero;
		}

		protected string _get_heroBoostConsumable() {
			return this._heroBoostConsumable;
		}

		protected HeroPartRewardDef _get_heroPart() {
			return this._heroPart;
		}

		/// <summary>
		/// Set only by the constructor; the getters hand back these same references.
		/// </summary>
		protected ChestRewardCategory_reward_hero _hero;
		protected string _heroBoostConsumable;
		protected HeroPartRewardDef _heroPart;
	}
}
