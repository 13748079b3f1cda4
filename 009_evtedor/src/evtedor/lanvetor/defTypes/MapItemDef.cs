/*
 * Reads a map item definition from a raw object in one constructor pass. Required values come
 * through getField or getField_f, and optional ones are read only when Reflect.hasField finds
 * them. A buildCost map is built from the object's own field names, and the levels list is built
 * by the virtual _init_levels. Subclasses change how levels are built by overriding _init_levels
 * and read their own fields after this constructor returns. Because _init_levels is called from
 * inside this constructor, an override runs before the subclass constructor body and must work
 * only from its argument. Properties return the stored values, including the same dictionary and
 * array instances.
 */
namespace lanvetor.evtedor.defData {
	using global::System;
	using global::System.Collections.Generic;
	using global::evtedor.lanvetor.commonTypes;
	using lanvetor.evtedor.defData;
	
	public class MapItemDef {
		public MapItemDef(object value) {
			unchecked {
				// battleType, like the other unguarded string fields, passes through
				// Runtime.toString before the cast.
				this._battleType = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "battleType", ((int) (1517674514)), true))) );
				global::System.Collections.Generic.Dictionary<string, int> tmp;
				// buildCost becomes a string-to-int map keyed by the raw object's field names. An
				// object with fields a: 100 and b: 50 gives two entries, and an object with no
				// fields gives an empty map rather than null.
				object tmp1 = global::haxe.lang.Runtime.getField(value, "buildCost", ((int) (1644229787)), true);
				global::System.Collections.Generic.Dictionary<string, int> tmp2 = new global::System.Collections.Generic.Dictionary<string, int>();
				int tmp3 = 0;
				haxe.root.Array tmp4 = global::haxe.root.Reflect.fields(tmp1);
				while (tmp3 < tmp4.length) {
					string tmp5 = global::haxe.lang.Runtime.toString(tmp4.__get(tmp3));
					tmp3++;
					// Dictionary.Add throws ArgumentException if a key repeats.
					tmp2.Add(tmp5, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(tmp1, tmp5)));
				}
				
				tmp = tmp2;
				this._buildCost = tmp;
				// buildDuration stays null when the field is absent, so readers can tell a missing
				// duration from an explicit 0. When present, it goes through Runtime.toInt.
				if (global::haxe.root.Reflect.hasField(value, "buildDuration")) {
					this._buildDuration = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "buildDuration", ((int) (257852578)), true))) );
				}
				
				// buildExp is required and truncated toward zero by the int cast, so 12.8 is
				// stored as 12.
				this._buildExp = ((int) (global::haxe.lang.Runtime.getField_f(value, "buildExp", ((int) (1403820559)), true)) );
				// Both flags are converted with Runtime.toBool and are read with no hasField
				// check.
				this._canBuy = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "canBuy", ((int) (941289750)), true))) );
				this._canMove = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "canMove", ((int) (1723386689)), true))) );
				this._desc = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", ((int) (1114005073)), true))) );
				// destroyedPrefabId, openGraph, preloadPrefabId and slotType are optional strings
				// that remain null when their field is missing.
				if (global::haxe.root.Reflect.hasField(value, "destroyedPrefabId")) {
					this._destroyedPrefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "destroyedPrefabId", ((int) (1627238520)), true))) );
				}
				
				this._icon = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", ((int) (1169352569)), true))) );
				// This virtual call runs the _init_levels of the runtime type before any subclass
				// constructor body. For a MineDef, for example, levels are built while damageRange
				// and its other own fields are still 0. The levels field must hold a
				// haxe.root.Array for the cast to succeed.
				this._levels = ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (this._init_levels(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "levels", ((int) (609205871)), true)))) ) );
				this._marketType = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "marketType", ((int) (193340054)), true))) );
				this._name = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", ((int) (1224700491)), true))) );
				if (global::haxe.root.Reflect.hasField(value, "openGraph")) {
					this._openGraph = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "openGraph", ((int) (219119396)), true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "preloadPrefabId")) {
					this._preloadPrefabId = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "preloadPrefabId", ((int) (93532264)), true))) );
				}
				
				// restriction is wrapped in a RestrictionsDef only when present; otherwise the
				// property returns null, so callers must check it.
				if (global::haxe.root.Reflect.hasField(value, "restriction")) {
					this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", ((int) (996864012)), true));
				}
				
				this._shortDesc = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "shortDesc", ((int) (321453293)), true))) );
				// size is truncated toward zero like the other int fields.
				this._size = ((int) (global::haxe.lang.Runtime.getField_f(value, "size", ((int) (1280549057)), true)) );
				if (global::haxe.root.Reflect.hasField(value, "slotType")) {
					this._slotType = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "slotType", ((int) (548525016)), true))) );
				}
				
				this._type = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", ((int) (1292432058)), true))) );
			}
		}
		
		protected string _battleType;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _buildCost;
		
		/// <summary>
		/// Null means the source had no buildDuration field.
		/// </summary>
		protected global::System.Nullable<int> _buildDuration;
		
		protected int _buildExp;
		
		protected bool _canBuy;
		
		protected bool _canMove;
		
		protected string _desc;
		
		protected string _destroyedPrefabId;
		
		protected string _icon;
		
		/// <summary>
		/// At run time this may be a more specific array, such as the MineLevelDef[] built by an
		/// override, so writing a different level type into it throws.
		/// </summary>
		protected global::lanvetor.evtedor.defData.MapItemLevelDef[] _levels;
		
		protected string _marketType;
		
		protected string _name;
		
		protected string _openGraph;
		
		protected string _preloadPrefabId;
		
		/// <summary>
		/// Null when the source object had no restriction field.
		/// </summary>
		protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
		
		protected string _shortDesc;
		
		protected int _size;
		
		protected string _slotType;
		
		protected string _type;
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		public string slotType {
			get {
				return this._get_slotType();
			}
		}
		
		public int size {
			get {
				return this._get_size();
			}
		}
		
		public string shortDesc {
			get {
				return this._get_shortDesc();
			}
		}
		
		public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		public string preloadPrefabId {
			get {
				return this._get_preloadPrefabId();
			}
		}
		
		public string openGraph {
			get {
				return this._get_openGraph();
			}
		}
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		public string marketType {
			get {
				return this._get_marketType();
			}
		}
		
		public global::lanvetor.evtedor.defData.MapItemLevelDef[] levels {
			get {
				return this._get_levels();
			}
		}
		
		public string icon {
			get {
				return this._get_icon();
			}
		}
		
		public string destroyedPrefabId {
			get {
				return this._get_destroyedPrefabId();
			}
		}
		
		public string desc {
			get {
				return this._get_desc();
			}
		}
		
		public bool canMove {
			get {
				return this._get_canMove();
			}
		}
		
		public bool canBuy {
			get {
				return this._get_canBuy();
			}
		}
		
		public int buildExp {
			get {
				return this._get_buildExp();
			}
		}
		
		public global::System.Nullable<int> buildDuration {
			get {
				return this._get_buildDuration();
			}
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> buildCost {
			get {
				return this._get_buildCost();
			}
		}
		
		public string battleType {
			get {
				return this._get_battleType();
			}
		}
		
		protected string _get_battleType() {
			unchecked {
				return ((string) (this._battleType) );
			}
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_buildCost() {
			unchecked {
				return this._buildCost;
			}
		}
		
		
		protected global::System.Nullable<int> _get_buildDuration() {
			unchecked {
				return this._buildDuration;
			}
		}
		
		
		protected int _get_buildExp() {
			unchecked {
				return this._buildExp;
			}
		}
		
		
		protected bool _get_canBuy() {
			unchecked {
				return this._canBuy;
			}
		}
		
		
		protected bool _get_canMove() {
			unchecked {
				return this._canMove;
			}
		}
		
		
		protected string _get_desc() {
			unchecked {
				return ((string) (this._desc) );
			}
		}
		
		
		protected string _get_destroyedPrefabId() {
			unchecked {
				return ((string) (this._destroyedPrefabId) );
			}
		}
		
		
		protected string _get_icon() {
			unchecked {
				return ((string) (this._icon) );
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.MapItemLevelDef[] _get_levels() {
			unchecked {
				return this._levels;
			}
		}
		
		
		/// <summary>
		/// The default level builder walks the array from the last index to 0 and asks
		/// ChildClassFactory for an object under the MapItemLevelDef name for each element. For two
		/// entries it creates index 1 first, then index 0, and an empty array gives an empty
		/// result. Subclasses shown here replace this with direct construction of their own level
		/// type.
		/// </summary>
		protected virtual global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			unchecked {
				global::lanvetor.evtedor.defData.MapItemLevelDef[] tmp;
				haxe.root.Array tmp1 = ((global::haxe.root.Array) (value) );
				int tmp2 = tmp1.length;
				global::lanvetor.evtedor.defData.MapItemLevelDef[] tmp3 = new global::lanvetor.evtedor.defData.MapItemLevelDef[tmp2];
				while (tmp2-- > 0) {
					// The cast throws InvalidCastException if the factory returns something that
					// is not a MapItemLevelDef.
					tmp3[tmp2] = ((global::lanvetor.evtedor.defData.MapItemLevelDef) (global::lanvetor.ChildClassFactory.@create<object>("lanvetor.evtedor.defData.MapItemLevelDef", ((object) (tmp1.__get(tmp2)) ))) );
				}
				
				tmp = ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp3) );
				return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (tmp) );
			}
		}
		
		
		protected string _get_marketType() {
			unchecked {
				return ((string) (this._marketType) );
			}
		}
		
		
		protected string _get_name() {
			unchecked {
				return ((string) (this._name) );
			}
		}
		
		
		protected string _get_openGraph() {
			unchecked {
				return ((string) (this._openGraph) );
			}
		}
		
		
		protected string _get_preloadPrefabId() {
			unchecked {
				return ((string) (this._preloadPrefabId) );
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
			unchecked {
				return this._restriction;
			}
		}
		
		
		protected string _get_shortDesc() {
			unchecked {
				return ((string) (this._shortDesc) );
			}
		}
		
		
		protected int _get_size() {
			unchecked {
				return this._size;
			}
		}
		
		
		protected string _get_slotType() {
			unchecked {
				return ((string) (this._slotType) );
			}
		}
		
		
		protected string _get_type() {
			unchecked {
				return ((string) (this._type) );
			}
		}
		
	}
}
