namespace lanvetor.evtedor.gameData
{
	/// <summary>
	/// Hero parts a reward gave the player: the hero, how many parts, and whether they make the whole
	/// hero, and, in a command's result (a chest opened, a reward taken), what became of them.
	/// </summary>
	public class AddHeroPartsClientResult
	{
		protected int _amount;
		protected string _heroId;
		protected bool _wholeHero;
		protected global::evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result _result;
		/// <summary>
		/// The three fields are read without presence checks.
		/// </summary>
		public AddHeroPartsClientResult(object value)
		{
			this._amount = (int)haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
			// toBool coerces the loose value, and what an absent field gives depends on the Haxe
			// runtime.
			this._wholeHero = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "wholeHero", 1483513041, true));
			// What became of the parts (added, fused) comes with a command's result only.
			if (haxe.root.Reflect.hasField(value, "result"))
			{
				this._result = new global::evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result(haxe.lang.Runtime.getField(value, "result", 142895325, true));
			}
		}
		public global::evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result result
		{
			get
			{
				return this._result;
			}
		}
		public bool wholeHero
		{
			get
			{
				return this._get_wholeHero();
			}
		}
		public string heroId
		{
			get
			{
				return this._get_heroId();
			}
		}
		public int amount
		{
			get
			{
				return this._get_amount();
			}
		}
		protected int _get_amount()
		{
			return this._amount;
		}
		protected string _get_heroId()
		{
			return this._heroId;
		}
		protected bool _get_wholeHero()
		{
			return this._wholeHero;
		}
	}
}
