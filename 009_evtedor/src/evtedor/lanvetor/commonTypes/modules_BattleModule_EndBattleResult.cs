/*
 * Reads a battle result whose only required member is rating. chest, heroPart and resources are
 * each parsed only when present and stay null otherwise. heroPart uses the same hero-parts result
 * type as chest opening and quest rewards, and resources becomes a string-to-int dictionary built
 * the same way as in the sale definitions.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_BattleModule_EndBattleResult
	{
		protected modules_BattleModule_EndBattleResult_chest _chest;
		protected modules_HeroesModule_AddHeroPartsClientResult _heroPart;
		protected int _rating;
		protected System.Collections.Generic.Dictionary<string, int> _resources;
		public modules_BattleModule_EndBattleResult(object value)
		{
			if (haxe.root.Reflect.hasField(value, "chest"))
			{
				this._chest = new evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult_chest(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroPart"))
			{
				this._heroPart = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult(haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			// rating is truncated toward zero from the double getter, so 12.9 becomes 12 and -1.5
			// becomes -1.
			this._rating = (int)haxe.lang.Runtime.getField_f(value, "rating", 998913053, true);
			if (haxe.root.Reflect.hasField(value, "resources"))
			{
				object source = haxe.lang.Runtime.getField(value, "resources", 967890917, true);
				// The map is built only inside the presence check, so a result without resources
				// yields null, not an empty dictionary.
				System.Collections.Generic.Dictionary<string, int> map = new System.Collections.Generic.Dictionary<string, int>();
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				for (int index = 0; index < keys.length; index++)
				{
					string key = haxe.lang.Runtime.toString(keys.__get(index));
					map.Add(key, haxe.lang.Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}
				this._resources = map;
			}
		}
		public System.Collections.Generic.Dictionary<string, int> resources
		{
			get
			{
				return this._get_resources();
			}
		}
		public int rating
		{
			get
			{
				return this._get_rating();
			}
		}
		public modules_HeroesModule_AddHeroPartsClientResult heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}
		public modules_BattleModule_EndBattleResult_chest chest
		{
			get
			{
				return this._get_chest();
			}
		}
		protected modules_BattleModule_EndBattleResult_chest _get_chest()
		{
			return this._chest;
		}
		protected modules_HeroesModule_AddHeroPartsClientResult _get_heroPart()
		{
			return this._heroPart;
		}
		protected int _get_rating()
		{
			return this._rating;
		}
		protected System.Collections.Generic.Dictionary<string, int> _get_resources()
		{
			return this._resources;
		}
	}
}
