using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes
{
	/// <summary>
	/// Simple achievement logic, made of one condition and a required list of levels.
	/// </summary>
	public class AchievementDef_logic_simple
	{
		public AchievementDef_logic_simple(object value)
		{
			unchecked
			{
				this._condition = new global::evtedor.lanvetor.defTypes.ConditionDef(global::haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
				global::haxe.root.Array rawLevels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
				int index = rawLevels.length;
				global::evtedor.lanvetor.defTypes.AchievementLevelDef[] achievementLevels = new global::evtedor.lanvetor.defTypes.AchievementLevelDef[index];
				while (((index--) > 0))
				{
					// Levels are built through the factory by type name, so a subtype of
					// AchievementLevelDef can be created. The cast fails if the factory returns
					// another type.
					achievementLevels[index] = ((global::evtedor.lanvetor.defTypes.AchievementLevelDef) (ChildClassFactory.create<object>("evtedor.lanvetor.defTypes.AchievementLevelDef", rawLevels.__get(index))) );
				}
				
				this._levels = achievementLevels;
			}
		}
		
		
		protected  global::evtedor.lanvetor.defTypes.ConditionDef _get_condition()
		{
			unchecked
			{
				return this._condition;
			}
		}
		
		
		public  global::evtedor.lanvetor.defTypes.ConditionDef condition
		{
			get
			{
				return this._get_condition();
			}
		}
		
		
		protected  global::evtedor.lanvetor.defTypes.AchievementLevelDef[] _get_levels()
		{
			unchecked
			{
				return this._levels;
			}
		}
		
		
		public  global::evtedor.lanvetor.defTypes.AchievementLevelDef[] levels
		{
			get
			{
				return this._get_levels();
			}
		}
		
		
		
		//end of AchievementDef_logic_simple
		protected  global::evtedor.lanvetor.defTypes.ConditionDef _condition;
		
		protected  global::evtedor.lanvetor.defTypes.AchievementLevelDef[] _levels;
	}
}
