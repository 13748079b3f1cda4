/*
 * A distinct type for academy levels that reads nothing beyond its base level definition.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class AcademyLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef
	{
		public AcademyLevelDef(object value) : base(value)
		{
			unchecked
			{
			}
		}
		
		
		
		//end of AcademyLevelDef
	}
}
