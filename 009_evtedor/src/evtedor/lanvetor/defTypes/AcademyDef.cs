/*
 * Supplies the academy's level list as AcademyLevelDef objects; all other map item data comes from
 * the base definition.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
	public class AcademyDef : global::lanvetor.evtedor.defData.MapItemDef
	{
		public AcademyDef(object value) : base(value)
		{
			unchecked
			{
			}
		}
		
		
		protected override  global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value)
		{
			unchecked
			{
				global::lanvetor.evtedor.defData.AcademyLevelDef[] __temp_NR2644 = default(global::lanvetor.evtedor.defData.AcademyLevelDef[]);
				global::haxe.root.Array __temp_a2645 = ((global::haxe.root.Array) (value) );
				int __temp_g2646 = __temp_a2645.length;
				global::lanvetor.evtedor.defData.AcademyLevelDef[] __temp_a4023 = new global::lanvetor.evtedor.defData.AcademyLevelDef[__temp_g2646];
				{
					// Counts down from the last index to zero, so each element lands at its source
					// index and order is kept. An empty source yields an empty array.
					while (((__temp_g2646--) > 0))
					{
						__temp_a4023[__temp_g2646] = new global::lanvetor.evtedor.defData.AcademyLevelDef(__temp_a2645.__get(__temp_g2646));
					}
					
				}
				
				__temp_NR2644 = __temp_a4023;
				// At runtime this is an AcademyLevelDef array, so storing a different
				// MapItemLevelDef subtype into it throws.
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (__temp_NR2644) )) );
			}
		}
		
		
		
		//end of AcademyDef
	}
}
