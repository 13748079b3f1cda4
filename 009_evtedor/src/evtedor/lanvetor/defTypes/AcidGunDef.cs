/*
 * Extends the tower definition with a damage-over-time percentage and a spread value. It also
 * overrides the level builder so that the levels become TimeTowerLevelDef objects.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AcidGunDef : global::lanvetor.evtedor.defData.TowerDef
	{
		public AcidGunDef(object value) : base(value)
		{
			unchecked
			{
				// Both values are cast to int after the base constructor has run, dropping any
				// fraction.
				this._dotPercent = ((int) (global::haxe.lang.Runtime.getField_f(value, "dotPercent", 1154147132, true)) );
				this._spread = ((int) (global::haxe.lang.Runtime.getField_f(value, "spread", 1133691507, true)) );
			}
		}
		
		
		protected  int _get_dotPercent()
		{
			unchecked
			{
				return this._dotPercent;
			}
		}
		
		
		public  int dotPercent
		{
			get
			{
				return this._get_dotPercent();
			}
		}
		
		
		protected override  global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			unchecked
			{
				global::lanvetor.evtedor.defData.TimeTowerLevelDef[] __temp_NR2643 = default(global::lanvetor.evtedor.defData.TimeTowerLevelDef[]);
				global::haxe.root.Array __temp_a2644 = ((global::haxe.root.Array) (value) );
				int __temp_g2645 = __temp_a2644.length;
				global::lanvetor.evtedor.defData.TimeTowerLevelDef[] __temp_a4022 = new global::lanvetor.evtedor.defData.TimeTowerLevelDef[__temp_g2645];
				{
					// Counts down from the last index, placing each level at its source index. An
					// empty source array gives zero levels.
					while (((__temp_g2645--) > 0))
					{
						__temp_a4022[__temp_g2645] = new global::lanvetor.evtedor.defData.TimeTowerLevelDef(__temp_a2644.__get(__temp_g2645));
					}
					
				}
				
				__temp_NR2643 = __temp_a4022;
				// The array's runtime type stays TimeTowerLevelDef[], so writing a different
				// MapItemLevelDef subtype into the returned array would throw.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (__temp_NR2643) )) );
			}
		}
		
		
		protected  int _get_spread()
		{
			unchecked
			{
				return this._spread;
			}
		}
		
		
		public  int spread
		{
			get
			{
				return this._get_spread();
			}
		}
		
		
		
		//end of AcidGunDef
		protected  int _dotPercent;
		
		protected  int _spread;
	}
}
