using haxe.lang;

namespace evtedor.lanvetor.defTypes
{
	/// <summary>
	/// Academy level with no fields beyond the base level.
	/// </summary>
	public class AcademyLevelDef : global::evtedor.lanvetor.defTypes.MapItemLevelDef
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
