/*
 * Holds a global offer window: start and end times kept as raw doubles, and a list of pack ids
 * copied from a Haxe array. All three are read without presence checks.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalOfferSettingsDef
	{
		public GlobalOfferSettingsDef(object value) {
			this._endTime = Runtime.getField_f(value, "endTime", 790726024, true);
			haxe.root.Array array = ((haxe.root.Array)(Runtime.getField(value, "packs", 1028269946, true)));
			int count = array.length;
			string[] result = new string[count];
			// Copies from the last index down; for a length of 2 it writes index 1 and then 0, so
			// order is kept.
			while ((count--) > 0) {
				result[count] = Runtime.toString(array.__get(count));
			}

			this._packs = result;
			this._startTime = Runtime.getField_f(value, "startTime", 99632527, true);
		}

		public double startTime
		{
			get { return this._get_startTime(); }
		}

		public string[] packs
		{
			get { return this._get_packs(); }
		}

		public double endTime
		{
			get { return this._get_endTime(); }
		}

		protected double _get_endTime() {
			return this._endTime;
		}

		protected string[] _get_packs() {
			return this._packs;
		}

		protected double _get_startTime() {
			return this._startTime;
		}

		protected double _endTime;
		protected string[] _packs;
		protected double _startTime;
	}
}
