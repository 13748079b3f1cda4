/*
 * Holds an achievement's rule in two possible forms, a list of complex levels and a simple block.
 * Each form is present only when the source object has that field.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AchievementDef_logic
	{
		public AchievementDef_logic(object value)
		{
			unchecked
			{
				// When "complex" is missing, _complex stays null rather than becoming an empty
				// array, so callers must check for null.
				if (global::haxe.root.Reflect.hasField(value, "complex"))
				{
					global::haxe.root.Array rawComplex = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "complex", 57763376, true)) );
					int index = rawComplex.length;
					global::lanvetor.evtedor.defData.ComplexAchievementLevelDef[] complexLevels = new global::lanvetor.evtedor.defData.ComplexAchievementLevelDef[index];
					// Walks indices from the last down to zero; with three entries it fills 2, 1,
					// then 0, keeping source order.
					while (((index--) > 0))
					{
						complexLevels[index] = new global::lanvetor.evtedor.defData.ComplexAchievementLevelDef(rawComplex.__get(index));
					}
					
					this._complex = complexLevels;
				}
				
				// The two checks are independent, so an object may carry both forms or neither,
				// which leaves both fields null.
				if (global::haxe.root.Reflect.hasField(value, "simple"))
				{
					this._simple = new global::lanvetor.evtedor.defData.AchievementDef_logic_simple(global::haxe.lang.Runtime.getField(value, "simple", 947848242, true));
				}
				
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.ComplexAchievementLevelDef[] _get_complex()
		{
			unchecked
			{
				return this._complex;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.ComplexAchievementLevelDef[] complex
		{
			get
			{
				return this._get_complex();
			}
		}
		
		
		protected  global::lanvetor.evtedor.defData.AchievementDef_logic_simple _get_simple()
		{
			unchecked
			{
				return this._simple;
			}
		}
		
		
		public  global::lanvetor.evtedor.defData.AchievementDef_logic_simple simple
		{
			get
			{
				return this._get_simple();
			}
		}
		
		
		
		//end of AchievementDef_logic
		protected  global::lanvetor.evtedor.defData.ComplexAchievementLevelDef[] _complex;
		
		protected  global::lanvetor.evtedor.defData.AchievementDef_logic_simple _simple;
	}
}
