/*
 * Parses the fields shared by the global map cell types from a dynamic object. The carrier, story,
 * mine, player base and zone cell classes build on it. Only coords and type are read without a
 * presence check; every other field is wrapped in a hasField test and left null when absent. Maps
 * are built by walking the source object's field names, and openCells is copied out of a Haxe
 * array. Derived constructors call this one first and then read their own fields from the same
 * object.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellDef
	{
		public GlobalMapCellDef(object value) {
			if (haxe.root.Reflect.hasField(value, "battleReportIcon")) {
				this._battleReportIcon = Runtime.toString(Runtime.getField(value, "battleReportIcon", 146553253, true));
			}

			if (haxe.root.Reflect.hasField(value, "buyRestriction")) {
				// Restrictions are parsed into RestrictionsDef only when present, so
				// buyRestriction and fogRestriction may be null and must be checked before use.
				this._buyRestriction = new RestrictionsDef(Runtime.getField(value, "buyRestriction", 443260518, true));
			}

			// coords is handed to the Vector constructor as the raw field value, with no hasField
			// check.
			this._coords = new lanvetor.evtedor.vector.Vector(Runtime.getField(value, "coords", 1216652318, true));
			if (haxe.root.Reflect.hasField(value, "cost")) {
				object source = Runtime.getField(value, "cost", 1103412813, true);
				System.Collections.Generic.Dictionary<string, int> result = new System.Collections.Generic.Dictionary<string, int>();
				int index = 0;
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				while (index < keys.length) {
					string key = Runtime.toString(keys.__get(index));
					++index;
					// Keys keep the source field names exactly and each value passes through
					// Runtime.toInt, so a source with two fields yields two entries keyed by those
					// names.
					result.Add(key, Runtime.toInt(haxe.root.Reflect.field(source, key)));
				}

				this._cost = result;
			}

			if (haxe.root.Reflect.hasField(value, "firstRewardPack")) {
				this._firstRewardPack = Runtime.toString(Runtime.getField(value, "firstRewardPack", 972134968, true));
			}

			if (haxe.root.Reflect.hasField(value, "fogRestriction")) {
				this._fogRestriction = new RestrictionsDef(Runtime.getField(value, "fogRestriction", 1663583662, true));
			}

			if (haxe.root.Reflect.hasField(value, "location")) {
				object source1 = Runtime.getField(value, "location", 1699114549, true);
				System.Collections.Generic.Dictionary<string, string> result1 = new System.Collections.Generic.Dictionary<string, string>();
				int index1 = 0;
				haxe.root.Array keys1 = haxe.root.Reflect.fields(source1);
				while (index1 < keys1.length) {
					string key1 = Runtime.toString(keys1.__get(index1));
					++index1;
					// Unlike cost, location maps names to strings, with each value converted by
					// Runtime.toString.
					result1.Add(key1, Runtime.toString(haxe.root.Reflect.field(source1, key1)));
				}

				this._location = result1;
			}

			if (haxe.root.Reflect.hasField(value, "npcDefaultMapId")) {
				this._npcDefaultMapId = Runtime.toString(Runtime.getField(value, "npcDefaultMapId", 703682711, true));
			}

			if (haxe.root.Reflect.hasField(value, "npcPack")) {
				this._npcPack = Runtime.toString(Runtime.getField(value, "npcPack", 1544020314, true));
			}

			if (haxe.root.Reflect.hasField(value, "openCells")) {
				// The field is cast straight to haxe.root.Array, so a value of another type throws
				// InvalidCastException here.
				haxe.root.Array array = ((haxe.root.Array)(Runtime.getField(value, "openCells", 921025639, true)));
				int count = array.length;
				string[] result2 = new string[count];
				// The post-decrement walks down from the last index: for a length of 3 the body
				// runs with count 2, 1 and 0, which keeps the source order. A length of 0 skips
				// the loop and gives an empty array.
				while ((count--) > 0) {
					result2[count] = Runtime.toString(array.__get(count));
				}

				this._openCells = result2;
			}

			if (haxe.root.Reflect.hasField(value, "owner")) {
				this._owner = Runtime.toString(Runtime.getField(value, "owner", 947296307, true));
			}

			if (haxe.root.Reflect.hasField(value, "prefabId")) {
				this._prefabId = Runtime.toString(Runtime.getField(value, "prefabId", 1744026495, true));
			}

			// type is read last and without a presence check; it is the only string field here
			// that is not optional.
			this._type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
		}

		public string type
		{
			get { return this._get_type(); }
		}

		public string prefabId
		{
			get { return this._get_prefabId(); }
		}

		public string owner
		{
			get { return this._get_owner(); }
		}

		public string[] openCells
		{
			get { return this._get_openCells(); }
		}

		public string npcPack
		{
			get { return this._get_npcPack(); }
		}

		public string npcDefaultMapId
		{
			get { return this._get_npcDefaultMapId(); }
		}

		public System.Collections.Generic.Dictionary<string, string> location
		{
			get { return this._get_location(); }
		}

		public RestrictionsDef fogRestriction
		{
			get { return this._get_fogRestriction(); }
		}

		public string firstRewardPack
		{
			get { return this._get_firstRewardPack(); }
		}

		public System.Collections.Generic.Dictionary<string, int> cost
		{
			get { return this._get_cost(); }
		}

		public lanvetor.evtedor.vector.Vector coords
		{
			get { return this._get_coords(); }
		}

		public RestrictionsDef buyRestriction
		{
			get { return this._get_buyRestriction(); }
		}

		public string battleReportIcon
		{
			get { return this._get_battleReportIcon(); }
		}

		protected string _get_battleReportIcon() {
			return this._battleReportIcon;
		}

		protected RestrictionsDef _get_buyRestriction() {
			return this._buyRestriction;
		}

		protected lanvetor.evtedor.vector.Vector _get_coords() {
			return this._coords;
		}

		protected System.Collections.Generic.Dictionary<string, int> _get_cost() {
			return this._cost;
		}

		protected string _get_firstRewardPack() {
			return this._firstRewardPack;
		}

		protected RestrictionsDef _get_fogRestriction() {
			return this._fogRestriction;
		}

		protected System.Collections.Generic.Dictionary<string, string> _get_location() {
			return this._location;
		}

		protected string _get_npcDefaultMapId() {
			return this._npcDefaultMapId;
		}

		protected string _get_npcPack() {
			return this._npcPack;
		}

		/// <summary>
		/// The array is returned as stored, so writes into it by a caller change what later readers
		/// see.
		/// </summary>
		protected string[] _get_openCells() {
			return this._openCells;
		}

		protected string _get_owner() {
			return this._owner;
		}

		protected string _get_prefabId() {
			return this._prefabId;
		}

		protected string _get_type() {
			return this._type;
		}

		protected string _battleReportIcon;
		protected RestrictionsDef _buyRestriction;
		protected lanvetor.evtedor.vector.Vector _coords;
		protected System.Collections.Generic.Dictionary<string, int> _cost;
		protected string _firstRewardPack;
		protected RestrictionsDef _fogRestriction;
		protected System.Collections.Generic.Dictionary<string, string> _location;
		protected string _npcDefaultMapId;
		protected string _npcPack;
		protected string[] _openCells;
		protected string _owner;
		protected string _prefabId;
		protected string _type;
	}
}
