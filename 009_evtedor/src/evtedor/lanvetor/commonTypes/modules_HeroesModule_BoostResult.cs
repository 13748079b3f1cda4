/*
 * Reads a boost outcome as five required integers: goldCost and the level and experience from
 * before and after the boost. Each is truncated from a double. Nothing here checks that newLevel
 * is at least oldLevel or that goldCost is positive.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class modules_HeroesModule_BoostResult
	{
		protected int _goldCost;
		protected int _newExp;
		protected int _newLevel;
		protected int _oldExp;
		protected int _oldLevel;
		public modules_HeroesModule_BoostResult(object value)
		{
			// The fields are read in alphabetical order. Example: with oldExp 120 and newExp 180,
			// a caller can work out a gain of 60 from the two getters.
			this._goldCost = (int)haxe.lang.Runtime.getField_f(value, "goldCost", 2052410637, true);
			this._newExp = (int)haxe.lang.Runtime.getField_f(value, "newExp", 1905750045, true);
			this._newLevel = (int)haxe.lang.Runtime.getField_f(value, "newLevel", 363682052, true);
			this._oldExp = (int)haxe.lang.Runtime.getField_f(value, "oldExp", 1395772982, true);
			this._oldLevel = (int)haxe.lang.Runtime.getField_f(value, "oldLevel", 1496199005, true);
		}
		public int oldLevel
		{
			get
			{
				return this._get_oldLevel();
			}
		}
		public int oldExp
		{
			get
			{
				return this._get_oldExp();
			}
		}
		public int newLevel
		{
			get
			{
				return this._get_newLevel();
			}
		}
		public int newExp
		{
			get
			{
				return this._get_newExp();
			}
		}
		public int goldCost
		{
			get
			{
				return this._get_goldCost();
			}
		}
		protected int _get_goldCost()
		{
			return this._goldCost;
		}
		protected int _get_newExp()
		{
			return this._newExp;
		}
		protected int _get_newLevel()
		{
			return this._newLevel;
		}
		protected int _get_oldExp()
		{
			return this._oldExp;
		}
		protected int _get_oldLevel()
		{
			return this._oldLevel;
		}
	}
}
