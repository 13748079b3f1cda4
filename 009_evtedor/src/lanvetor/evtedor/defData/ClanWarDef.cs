/*
 * Builds the clan war settings from a dynamic object. Every field is required and read without a
 * presence check. The stages dictionary is keyed by the field names of the stages sub-object, and
 * each value is parsed by ClanWarStageDef. winPoints and warPointsMultiplier are copied into
 * arrays in source order, and attackDisabledTime is kept as a double. The getters return the held
 * dictionary and arrays themselves.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Clan war settings: the stages, the members a clan needs to declare war, the points a
	/// member's wins are worth, the points multiplier steps, and how long before a stage ends attacks
	/// stop.
	/// </summary>
	public class ClanWarDef
	{
		public ClanWarDef(object value) {
			object stagesSource = Runtime.getField(value, "stages", 99744757, true);
			Dictionary<string, ClanWarStageDef> stagesMap = new Dictionary<string, ClanWarStageDef>();
			// Each field name of the stages object becomes a key; Dictionary.Add throws if a key
			// repeats.
			haxe.root.Array stagesKeys = haxe.root.Reflect.fields(stagesSource);
			for (int i = 0; i < stagesKeys.length; i++) {
				string key = Runtime.toString(stagesKeys.__get(i));
				stagesMap.Add(key, new ClanWarStageDef(haxe.root.Reflect.field(stagesSource, key)));
			}
			this._stages = stagesMap;
			// The double is cast to int, dropping any fraction.
			this._minMembersCount = (int) Runtime.getField_f(value, "minMembersCount", 1836369384, true);
			haxe.root.Array winPointsSource = (haxe.root.Array) Runtime.getField(value, "winPoints", 233057119, true);
			// Copied in source order with toInt on each element, so winPoints[i] matches the
			// source's i-th entry.
			int[] winPointsArray = new int[winPointsSource.length];
			for (int i = 0; i < winPointsSource.length; i++) {
				winPointsArray[i] = Runtime.toInt(winPointsSource.__get(i));
			}
			this._winPoints = winPointsArray;
			haxe.root.Array warPointsMultiplierSource = (haxe.root.Array) Runtime.getField(value, "warPointsMultiplier", 1911256268, true);
			// Each source element is parsed by WarPointsMultiplierDef, and the array keeps the
			// source order.
			WarPointsMultiplierDef[] warPointsMultiplierArray = new WarPointsMultiplierDef[warPointsMultiplierSource.length];
			for (int i = 0; i < warPointsMultiplierSource.length; i++) {
				warPointsMultiplierArray[i] = new WarPointsMultiplierDef(warPointsMultiplierSource.__get(i));
			}
			this._warPointsMultiplier = warPointsMultiplierArray;
			// Stored as a double, with no conversion to a whole number.
			this._attackDisabledTime = Runtime.getField_f(value, "attackDisabledTime", 860846993, true);
		}

		protected Dictionary<string, ClanWarStageDef> _stages;

		public Dictionary<string, ClanWarStageDef> stages
		{
			get { return this._stages; }
		}

		protected int _minMembersCount;

		public int minMembersCount
		{
			get { return this._minMembersCount; }
		}

		protected int[] _winPoints;

		public int[] winPoints
		{
			get { return this._winPoints; }
		}

		protected WarPointsMultiplierDef[] _warPointsMultiplier;

		public WarPointsMultiplierDef[] warPointsMultiplier
		{
			get { return this._warPointsMultiplier; }
		}

		protected double _attackDisabledTime;

		public double attackDisabledTime
		{
			get { return this._attackDisabledTime; }
		}
	}
}
