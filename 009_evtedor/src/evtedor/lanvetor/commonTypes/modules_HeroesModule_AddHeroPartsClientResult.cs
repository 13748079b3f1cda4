namespace evtedor.lanvetor.commonTypes
{
	public class modules_HeroesModule_AddHeroPartsClientResult
	{
		protected int _amount;
		protected string _heroId;
		protected modules_HeroesModule_AddHeroPartsClientResult_result _result;
		protected bool _wholeHero;
		/// <summary>
		/// All four fields are read without presence checks. result must be present because its
		/// constructor reflects over it.
		/// </summary>
		public modules_HeroesModule_AddHeroPartsClientResult(object value)
		{
			this._amount = (int)haxe.lang.Runtime.getField_f(value, "amount", 1426264536, true);
			this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
			// result is always built here, unlike the optional heroPart that holds this object.
			this._result = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result(haxe.lang.Runtime.getField(value, "result", 142895325, true));
			// toBool coerces the loose value, and what an absent field gives depends on the Haxe
			// runtime.
			this._wholeHero = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "wholeHero", 1483513041, true));
		}
		public bool wholeHero
		{
			get
			{
				return this._get_wholeHero();
			}
		}
		public modules_HeroesModule_AddHeroPartsClientResult_result result
		{
			get
			{
				return this._get_result();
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
		protected modules_HeroesModule_AddHeroPartsClientResult_result _get_result()
		{
			return this._result;
		}
		protected bool _get_wholeHero()
		{
			return this._wholeHero;
		}
	}
}
