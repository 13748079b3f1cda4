/*
 * Reads a quest reward with up to three optional parts: a chest as a plain string, a heroPart of
 * the shared hero-parts result type, and a resource with its own type and amount. Each is set only
 * when its field is present, so an empty source leaves all three null.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_DailyQuestsModule_CollectQuestRewardResult
	{
		protected string _chest;
		protected modules_HeroesModule_AddHeroPartsClientResult _heroPart;
		protected modules_DailyQuestsModule_CollectQuestRewardResult_resource _resource;
		public modules_DailyQuestsModule_CollectQuestRewardResult(object value)
		{
			if (haxe.root.Reflect.hasField(value, "chest"))
			{
				// Here chest is only a string, whereas the battle result parses chest into an
				// object with an id and a count.
				this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroPart"))
			{
				this._heroPart = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult(haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
			if (haxe.root.Reflect.hasField(value, "resource"))
			{
				// Once resource is present, its constructor reads both amount and type from it.
				this._resource = new evtedor.lanvetor.commonTypes.modules_DailyQuestsModule_CollectQuestRewardResult_resource(haxe.lang.Runtime.getField(value, "resource", 312499406, true));
			}
		}
		public modules_DailyQuestsModule_CollectQuestRewardResult_resource resource
		{
			get
			{
				return this._get_resource();
			}
		}
		public modules_HeroesModule_AddHeroPartsClientResult heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}
		public string chest
		{
			get
			{
				return this._get_chest();
			}
		}
		protected string _get_chest()
		{
			return this._chest;
		}
		protected modules_HeroesModule_AddHeroPartsClientResult _get_heroPart()
		{
			return this._heroPart;
		}
		protected modules_DailyQuestsModule_CollectQuestRewardResult_resource _get_resource()
		{
			return this._resource;
		}
	}
}
