/*
 * Extends the base map cell with an emptyPrefabId string, read after GlobalMapCellDef has parsed
 * the shared fields such as coords and type.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellCarrierDef : GlobalMapCellDef
	{
		public GlobalMapCellCarrierDef(object value) : base(value) {
			this._emptyPrefabId = Runtime.toString(Runtime.getField(value, "emptyPrefabId", 2084603692, true));
		}

		public string emptyPrefabId
		{
			get { return this._get_emptyPrefabId(); }
		}

		protected string _get_emptyPrefabId() {
			return this._emptyPrefabId;
		}

		protected string _emptyPrefabId;
	}
}
