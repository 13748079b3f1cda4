using System;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A clan laboratory level: the common level fields.
	/// </summary>
	public class ClanLaboratoryLevelDef : MapItemLevelDef
	{
		public ClanLaboratoryLevelDef(object value) : base(value) {
		}
	}
}
