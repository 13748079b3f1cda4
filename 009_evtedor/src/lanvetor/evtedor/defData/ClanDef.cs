/*
 * Builds the clan settings from a dynamic object. The four logo lists are required: each is copied
 * element by element into a new string array in source order, so an index means the same entry as
 * in the source. Every later setting is read only when present. When one is absent, its array,
 * dictionary or ClanWarDef stays null and its number stays 0. The carrier cost map takes its keys
 * from the sub-object's field names. The getters return the very arrays and dictionary held here,
 * so a caller that changes one changes this def.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Clan settings: the parts and colours a clan logo is made of, by index; the carrier's locations
	/// and price, the bank donate limits, the factory's speed-ups, and the war. The settings past the
	/// logo are read when present.
	/// </summary>
	public class ClanDef
	{
		public ClanDef(object value) {
			// No hasField check for the logo lists, unlike the optional settings below.
			haxe.root.Array frontsSource = (haxe.root.Array) Runtime.getField(value, "fronts", 902265770, true);
			string[] frontsArray = new string[frontsSource.length];
			for (int i = 0; i < frontsSource.length; i++) {
				frontsArray[i] = Runtime.toString(frontsSource.__get(i));
			}
			this._fronts = frontsArray;
			// backs is copied the same way as fronts, in source order.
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
			// From here on, each setting is read only if the source object has it.
			if (haxe.root.Reflect.hasField(value, "carrierLocations")) {
				haxe.root.Array carrierLocationsSource = (haxe.root.Array) Runtime.getField(value, "carrierLocations", 108592006, true);
				string[] carrierLocationsArray = new string[carrierLocationsSource.length];
				for (int i = 0; i < carrierLocationsSource.length; i++) {
					carrierLocationsArray[i] = Runtime.toString(carrierLocationsSource.__get(i));
				}
				this._carrierLocations = carrierLocationsArray;
			}
			if (haxe.root.Reflect.hasField(value, "carrierCreationCost")) {
				object carrierCreationCostSource = Runtime.getField(value, "carrierCreationCost", 699937828, true);
				Dictionary<string, int> carrierCreationCostMap = new Dictionary<string, int>();
				// Every field name of the sub-object becomes a key, with its value converted by
				// toInt; Dictionary.Add throws if a key repeats.
				haxe.root.Array carrierCreationCostKeys = haxe.root.Reflect.fields(carrierCreationCostSource);
				for (int i = 0; i < carrierCreationCostKeys.length; i++) {
					string key = Runtime.toString(carrierCreationCostKeys.__get(i));
					carrierCreationCostMap.Add(key, Runtime.toInt(haxe.root.Reflect.field(carrierCreationCostSource, key)));
				}
				this._carrierCreationCost = carrierCreationCostMap;
			}
			if (haxe.root.Reflect.hasField(value, "clanDonateCooldown")) {
				// getField_f yields a double, and the cast to long drops any fraction.
				this._clanDonateCooldown = (long) Runtime.getField_f(value, "clanDonateCooldown", 272189104, true);
			}
			if (haxe.root.Reflect.hasField(value, "clanDonateLimitResetCost")) {
				haxe.root.Array clanDonateLimitResetCostSource = (haxe.root.Array) Runtime.getField(value, "clanDonateLimitResetCost", 1753273798, true);
				// Copied into an int array in source order, with each element passed through
				// toInt.
				int[] clanDonateLimitResetCostArray = new int[clanDonateLimitResetCostSource.length];
				for (int i = 0; i < clanDonateLimitResetCostSource.length; i++) {
					clanDonateLimitResetCostArray[i] = Runtime.toInt(clanDonateLimitResetCostSource.__get(i));
				}
				this._clanDonateLimitResetCost = clanDonateLimitResetCostArray;
			}
			if (haxe.root.Reflect.hasField(value, "factoryTickTimeout")) {
				// Kept as a double, unlike the cooldown, so fractional values survive.
				this._factoryTickTimeout = Runtime.getField_f(value, "factoryTickTimeout", 1366413338, true);
			}
			if (haxe.root.Reflect.hasField(value, "factorySpeedUpCounts")) {
				haxe.root.Array factorySpeedUpCountsSource = (haxe.root.Array) Runtime.getField(value, "factorySpeedUpCounts", 265466108, true);
				// Copied like clanDonateLimitResetCost: an int array in source order, each element
				// through toInt.
				int[] factorySpeedUpCountsArray = new int[factorySpeedUpCountsSource.length];
				for (int i = 0; i < factorySpeedUpCountsSource.length; i++) {
					factorySpeedUpCountsArray[i] = Runtime.toInt(factorySpeedUpCountsSource.__get(i));
				}
				this._factorySpeedUpCounts = factorySpeedUpCountsArray;
			}
			if (haxe.root.Reflect.hasField(value, "maxMembers")) {
				// The double is cast to int, dropping any fraction; if the field is absent,
				// maxMembers reads 0.
				this._maxMembers = (int) Runtime.getField_f(value, "maxMembers", 76850837, true);
			}
			if (haxe.root.Reflect.hasField(value, "war")) {
				// The nested ClanWarDef parses its own fields, several of which it reads without a
				// presence check.
				this._war = new ClanWarDef(Runtime.getField(value, "war", 5939496, true));
			}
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

		/// <summary>
		/// Logo lists, always set by the constructor; returned as held, not copied.
		/// </summary>
		protected string[] _fronts;
		protected string[] _backs;
		protected string[] _frontColors;
		protected string[] _backColors;

		/// <summary>
		/// null when the source had no carrierLocations.
		/// </summary>
		protected string[] _carrierLocations;

		public string[] carrierLocations
		{
			get { return this._carrierLocations; }
		}

		/// <summary>
		/// null when the source had no carrierCreationCost; otherwise it is keyed by the field
		/// names of that sub-object.
		/// </summary>
		protected Dictionary<string, int> _carrierCreationCost;

		public Dictionary<string, int> carrierCreationCost
		{
			get { return this._carrierCreationCost; }
		}

		/// <summary>
		/// 0 when absent, which cannot be told apart from a real 0.
		/// </summary>
		protected long _clanDonateCooldown;

		public long clanDonateCooldown
		{
			get { return this._clanDonateCooldown; }
		}

		/// <summary>
		/// null when the source had no clanDonateLimitResetCost.
		/// </summary>
		protected int[] _clanDonateLimitResetCost;

		public int[] clanDonateLimitResetCost
		{
			get { return this._clanDonateLimitResetCost; }
		}

		/// <summary>
		/// 0 when absent.
		/// </summary>
		protected double _factoryTickTimeout;

		public double factoryTickTimeout
		{
			get { return this._factoryTickTimeout; }
		}

		/// <summary>
		/// null when the source had no factorySpeedUpCounts.
		/// </summary>
		protected int[] _factorySpeedUpCounts;

		public int[] factorySpeedUpCounts
		{
			get { return this._factorySpeedUpCounts; }
		}

		/// <summary>
		/// null when the source had no war.
		/// </summary>
		protected ClanWarDef _war;

		public ClanWarDef war
		{
			get { return this._war; }
		}

		/// <summary>
		/// 0 when absent, like the cooldown.
		/// </summary>
		protected int _maxMembers;

		public int maxMembers
		{
			get { return this._maxMembers; }
		}
	}
}
