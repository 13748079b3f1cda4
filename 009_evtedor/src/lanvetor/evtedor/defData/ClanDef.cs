using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Clan settings: the parts and colours a clan logo is made of, by index.
	/// </summary>
	public class ClanDef
	{
		public ClanDef(object value) {
			haxe.root.Array frontsSource = (haxe.root.Array) Runtime.getField(value, "fronts", 902265770, true);
			string[] frontsArray = new string[frontsSource.length];
			for (int i = 0; i < frontsSource.length; i++) {
				frontsArray[i] = Runtime.toString(frontsSource.__get(i));
			}
			this._fronts = frontsArray;
			haxe.root.Array backsSource = (haxe.root.Array) Runtime.getField(value, "backs", 766380140, true);
			string[] backsArray = new string[backsSource.length];
			for (int i = 0; i < backsSource.length; i++) {
				backsArray[i] = Runtime.toString(backsSource.__get(i));
			}
			this._backs = backsArray;
			haxe.root.Array frontColorsSource = (haxe.root.Array) Runtime.getField(value, "frontColors", 1459009337, true);
			string[] frontColorsArray = new string[frontColorsSource.length];
			for (int i = 0; i < frontColorsSource.length; i++) {
				frontColorsArray[i] = Runtime.toString(frontColorsSource.__get(i));
			}
			this._frontColors = frontColorsArray;
			haxe.root.Array backColorsSource = (haxe.root.Array) Runtime.getField(value, "backColors", 84978487, true);
			string[] backColorsArray = new string[backColorsSource.length];
			for (int i = 0; i < backColorsSource.length; i++) {
				backColorsArray[i] = Runtime.toString(backColorsSource.__get(i));
			}
			this._backColors = backColorsArray;
		}

		public string[] fronts
		{
			get { return this._get_fronts(); }
		}

		public string[] backs
		{
			get { return this._get_backs(); }
		}

		public string[] frontColors
		{
			get { return this._get_frontColors(); }
		}

		public string[] backColors
		{
			get { return this._get_backColors(); }
		}

		protected string[] _get_fronts() {
			return this._fronts;
		}

		protected string[] _get_backs() {
			return this._backs;
		}

		protected string[] _get_frontColors() {
			return this._frontColors;
		}

		protected string[] _get_backColors() {
			return this._backColors;
		}

		protected string[] _fronts;
		protected string[] _backs;
		protected string[] _frontColors;
		protected string[] _backColors;
	}
}
