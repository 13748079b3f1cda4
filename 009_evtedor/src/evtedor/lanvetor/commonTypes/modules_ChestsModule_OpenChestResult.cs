/*
 * Reads a chest-opening result with three optional members: hero and heroBoostConsumable as
 * strings, and heroPart as a nested hero-parts result. Any combination may be present, and each
 * missing one stays null.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_ChestsModule_OpenChestResult
	{
		protected string _hero;
		protected string _heroBoostConsumable;
		protected modules_HeroesModule_AddHeroPartsClientResult _heroPart;
		public modules_ChestsModule_OpenChestResult(object value)
		{
			if (haxe.root.Reflect.hasField(value, "hero"))
			{
				this._hero = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumable"))
			{
				// Here heroBoostConsumable is a string read through Runtime.toString, unlike the
				// object type of the same name in the prize choice.
				this._heroBoostConsumable = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
			}
			if (haxe.root.Reflect.hasField(value, "heroPart"))
			{
				// The nested parse also runs its base class constructor on the same value.
				this._heroPart = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult(haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
			}
		}
		public modules_HeroesModule_AddHeroPartsClientResult heroPart
		{
			get
			{
				return this._get_heroPart();
			}
		}
		public string heroBoostConsumable
		{
			get
			{
				return this._get_heroBoostConsumable();
			}
		}
		public string hero
		{
			get
			{
				return this._get_hero();
			}
		}
		protected string _get_hero()
		{
			return this._hero;
		}
		protected string _get_heroBoostConsumable()
		{
			return this._heroBoostConsumable;
		}
		protected modules_HeroesModule_AddHeroPartsClientResult _get_heroPart()
		{
			return this._heroPart;
		}
	}
}
