namespace evtedor.lanvetor.commonTypes
{
	public class modules_HeroesModule_AddHeroPartsClientResult : global::lanvetor.evtedor.gameData.AddHeroPartsClientResult
	{
		protected modules_HeroesModule_AddHeroPartsClientResult_result _result;
		/// <summary>
		/// The base reads amount, heroId and wholeHero. result must be present because its
		/// constructor reflects over it.
		/// </summary>
		public modules_HeroesModule_AddHeroPartsClientResult(object value) : base(value)
		{
			// result is always built here, unlike the optional heroPart that holds this object.
			this._result = new evtedor.lanvetor.commonTypes.modules_HeroesModule_AddHeroPartsClientResult_result(haxe.lang.Runtime.getField(value, "result", 142895325, true));
		}
		public modules_HeroesModule_AddHeroPartsClientResult_result result
		{
			get
			{
				return this._get_result();
			}
		}
		protected modules_HeroesModule_AddHeroPartsClientResult_result _get_result()
		{
			return this._result;
		}
	}
}
