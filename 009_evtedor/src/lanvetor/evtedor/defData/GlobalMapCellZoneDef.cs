/*
 * Adds no fields; it passes the source object straight to GlobalMapCellDef.
 */
namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellZoneDef : GlobalMapCellDef
	{
		public GlobalMapCellZoneDef(object value) : base(value) {
		}
	}
}
