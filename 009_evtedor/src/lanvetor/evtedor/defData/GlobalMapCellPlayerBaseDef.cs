/*
 * Adds nothing beyond GlobalMapCellDef; its constructor only passes the source object on.
 */
namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellPlayerBaseDef : GlobalMapCellDef
	{
		public GlobalMapCellPlayerBaseDef(object value) : base(value) {
		}
	}
}
