using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// One grade of a clan perk pack: the perk it gives (a key of the defs' perks) and by how much
	/// (exp), the laboratory level it needs, what its research costs and how long it takes, in
	/// milliseconds.
	/// </summary>
	public class ClanPerkGradeDef
	{
		public ClanPerkGradeDef(object value) {
			this._researchTime = (long) Runtime.getField_f(value, "researchTime", 422874376, true);
			this._perkId = Runtime.toString(Runtime.getField(value, "perkId", 991741033, true));
			this._exp = (float) Runtime.getField_f(value, "exp", 5049501, true);
			this._requiredLaboratoryLevel = (int) Runtime.getField_f(value, "requiredLaboratoryLevel", 1055700914, true);
			object costSource = Runtime.getField(value, "cost", 1103412813, true);
			this._cost = new System.Collections.Generic.Dictionary<string, int>();
			haxe.root.Array costKeys = haxe.root.Reflect.fields(costSource);
			for (int i = 0; i < costKeys.length; i++) {
				string key = Runtime.toString(costKeys.__get(i));
				this._cost.Add(key, Runtime.toInt(haxe.root.Reflect.field(costSource, key)));
			}
		}

		public long researchTime
		{
			get { return this._get_researchTime(); }
		}

		public string perkId
		{
			get { return this._perkId; }
		}

		public float exp
		{
			get { return this._exp; }
		}

		public int requiredLaboratoryLevel
		{
			get { return this._requiredLaboratoryLevel; }
		}

		public System.Collections.Generic.Dictionary<string, int> cost
		{
			get { return this._cost; }
		}

		protected long _get_researchTime() {
			return this._researchTime;
		}

		protected long _researchTime;
		protected string _perkId;
		protected float _exp;
		protected int _requiredLaboratoryLevel;
		protected System.Collections.Generic.Dictionary<string, int> _cost;
	}
}
