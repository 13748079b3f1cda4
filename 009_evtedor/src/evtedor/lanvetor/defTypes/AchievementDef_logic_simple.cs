/*
 * Reads a simple achievement rule: one condition and an ordered list of levels, both required.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AchievementDef_logic_simple
	{
		public AchievementDef_logic_simple(object value)
		{
			unchecked
			{
				this._condition = new global::lanvetor.evtedor.defData.ConditionDef(global::haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
				// The levels field must hold an array; the cast throws if it holds another type.
				global::haxe.root.Array rawLevels = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
				int index = rawLevels.length;
				global::lanvetor.evtedor.defData.AchievementLevelDef[] achievementLevels = new global::lanvetor.evtedor.defData.AchievementLevelDef[index];
				while (((index--) > 0))
				{
					// Each level is built through ChildClassFactory by type name instead of a
					// direct constructor call. The cast then requires the result to be an
					// AchievementLevelDef or a subclass, or it throws. Indices run from last to
					// first, so the order matches the source.
					achievementLevels[index] = ((global::lanvetor.evtedor.defData.AchievementLevelDef) (ChildClassFactory.create<object>("lanvetor.evtedor.defData.AchievementLevelDef", rawLevels.__get(index))) );
				}
				
				this._levels = achievementLevels;
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.ConditionDef _get_condition()
		{
			unchecked
			{
				return this._condition;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.ConditionDef condition
		{
			get
			{
				return this._get_condition();
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.AchievementLevelDef[] _get_levels()
		{
			unchecked
			{
				return this._levels;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.AchievementLevelDef[] levels
		{
			get
			{
				return this._get_levels();
			}
		}
		
		
		
		//end of AchievementDef_logic_simple
		protected  global::lanvetor.evtedor.defData.ConditionDef _condition;
		
		protected  global::lanvetor.evtedor.defData.AchievementLevelDef[] _levels;
	}
}
