using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// A map item that stores resources (storages, headquarters, safe box): its levels carry the
	/// capacity.
	/// </summary>
	public class ResourceStorageBaseDef : MapItemDef
	{
		public ResourceStorageBaseDef(object value) : base(value) {
		}

	}
}
