/*
 * Reads the outcome flags of adding hero parts: addedHero, addedParts and fusedHero as optional
 * booleans, plus an optional consumable with an id and a count. An absent flag stays null rather
 * than false, so each flag has three states: true, false and not reported.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_HeroesModule_AddHeroPartsClientResult_result
	{
		/// <summary>
		/// bool? is used so that a missing flag can be told apart from an explicit false.
		/// </summary>
		protected bool? _addedHero;
		protected bool? _addedParts;
		protected modules_HeroesModule_AddHeroPartsClientResult_result_consumable _consumable;
		protected bool? _fusedHero;
		public modules_HeroesModule_AddHeroPartsClientResult_result(object value)
		{
			if (haxe.root.Reflect.hasField(value, "addedHero"))
			{
				// Each flag goes through Runtime.toBool only after hasField confirms it, so a flag
				// that is present always gets a true or false value.
				this._addedHero = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "addedHero", 697407706, true));
			}
			if (haxe.root.Reflect.hasField(value, "addedParts"))
			{
				this._addedParts = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "addedParts", 1315173440, true));
			}
			if (haxe.root.Reflect.hasField(value, "consumable"))
			{
				// Once consumable is present, its constructor reads both count and id from it.
				this._consumable = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result_consumable(haxe.lang.Runtime.getField(value, "consumable", 1612784803, true));
			}
			if (haxe.root.Reflect.hasField(value, "fusedHero"))
			{
				this._fusedHero = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "fusedHero", 73674557, true));
			}
		}
		public bool? fusedHero
		{
			get
			{
				return this._get_fusedHero();
			}
		}
		public modules_HeroesModule_AddHeroPartsClientResult_result_consumable consumable
		{
			get
			{
				return this._get_consumable();
			}
		}
		public bool? addedParts
		{
			get
			{
				return this._get_addedParts();
			}
		}
		public bool? addedHero
		{
			get
			{
				return this._get_addedHero();
			}
		}
		protected bool? _get_addedHero()
		{
			return this._addedHero;
		}
		protected bool? _get_addedParts()
		{
			return this._addedParts;
		}
		protected modules_HeroesModule_AddHeroPartsClientResult_result_consumable _get_consumable()
		{
			return this._consumable;
		}
		protected bool? _get_fusedHero()
		{
			return this._fusedHero;
		}
	}
}
