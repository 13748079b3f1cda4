/*
 * Reads one cell of the global map from a dynamic object. It is the base of the mine, zone,
 * player-base and story cells, whose constructors call this one first. Only coords and type are
 * read unconditionally; every other field is checked with hasField and stays null when absent.
 * Nested data is converted into RestrictionsDef objects, a Vector, string or integer dictionaries
 * and a string array. Everything is exposed through read-only properties backed by protected
 * fields and getters.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellDef {
		
		public GlobalMapCellDef(object value){
			unchecked {
				{
					// Optional strings such as battleReportIcon are converted with
					// Runtime.toString only when present; an absent one leaves the property null.
					if (haxe.root.Reflect.hasField(value, "battleReportIcon")) {
						this._battleReportIcon = Runtime.toString(Runtime.getField(value, "battleReportIcon", 146553253, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "buyRestriction")) {
						// Each present restriction gets its own RestrictionsDef. A missing
						// buyRestriction or fogRestriction leaves the property null, so callers
						// must null-check before use.
						this._buyRestriction = new global::evtedor.lanvetor.defTypes.RestrictionsDef(Runtime.getField(value, "buyRestriction", 443260518, true));
					}
				}
			}
			unchecked {
				{
					// coords has no presence check and is handed to the Vector constructor as the
					// raw value.
					this._coords = new global::evtedor.lanvetor.commonTypes.Vector(Runtime.getField(value, "coords", 1216652318, true));
				}
			}
			unchecked {
				{
					// cost becomes a string-to-integer dictionary with one entry per field of the
					// cost object; for example, { gold: 100 } gives gold → 100. When cost is
					// missing, _cost stays null.
					if (haxe.root.Reflect.hasField(value, "cost")) {
						  System.Collections.Generic.Dictionary<string,int> f = null;
						  object o = Runtime.getField(value, "cost", 1103412813, true);
						  {
							  System.Collections.Generic.Dictionary<string,int> temp_hash3 = new System.Collections.Generic.Dictionary<string,int>();
							   int _g_counter_49 = 0;
							   haxe.root.Array fields = haxe.root.Reflect.fields(o);
							  while (( _g_counter_49 < fields.length )) {
								   int temp_expr10 = _g_counter_49++;
								   string field =  (( string )(((object) (fields[temp_expr10]) )) );
								  temp_hash3.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
							  }
							  f = temp_hash3;
						  }
						  this._cost = f;
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "firstRewardPack")) {
						// firstRewardPack is kept as a string here and is not resolved to any pack
						// object.
						this._firstRewardPack = Runtime.toString(Runtime.getField(value, "firstRewardPack", 972134968, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "fogRestriction")) {
						this._fogRestriction = new global::evtedor.lanvetor.defTypes.RestrictionsDef(Runtime.getField(value, "fogRestriction", 1663583662, true));
					}
				}
			}
			unchecked {
				{
					// location maps each field name to its value converted to a string; an absent
					// location leaves _location null.
					if (haxe.root.Reflect.hasField(value, "location")) {
						  System.Collections.Generic.Dictionary<string,string> f1 = null;
						  object o1 = Runtime.getField(value, "location", 1699114549, true);
						  {
							  System.Collections.Generic.Dictionary<string,string> temp_hash5 = new System.Collections.Generic.Dictionary<string,string>();
							   int _g_counter_51 = 0;
							   haxe.root.Array fields1 = haxe.root.Reflect.fields(o1);
							  while (( _g_counter_51 < fields1.length )) {
								   int temp_expr12 = _g_counter_51++;
								   string field1 =  (( string )(((object) (fields1[temp_expr12]) )) );
								  temp_hash5.Add(field1, Runtime.toString(haxe.root.Reflect.field(o1, field1)));
							  }
							  f1 = temp_hash5;
						  }
						  this._location = f1;
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "npcDefaultMapId")) {
						// npcDefaultMapId, npcPack, owner and prefabId follow the same
						// optional-string pattern as battleReportIcon.
						this._npcDefaultMapId = Runtime.toString(Runtime.getField(value, "npcDefaultMapId", 703682711, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "npcPack")) {
						this._npcPack = Runtime.toString(Runtime.getField(value, "npcPack", 1544020314, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "openCells")) {
						  string[] f2 = null;
						  // When present, openCells must hold an array, because the cast to
						  // haxe.root.Array throws for any other type.
						  haxe.root.Array o2 = (( haxe.root.Array )(Runtime.getField(value, "openCells", 921025639, true)) );
						   int i = ( o2.length );
						   string[] ret = new string[i];
						  // The copy walks the array from the end, and the index works out to i
						  // because ret.Length equals o2.length. For three cells, i runs 2, 1, 0,
						  // giving (2 - 3) + 3 = 2 first, so order is kept. An empty array gives a
						  // zero-length string[] without entering the loop.
						  while (( i-- > 0 )) {
							   int temp_expr13 = ( ( i - ( o2.length ) ) + ret.Length );
							  ret[temp_expr13] = Runtime.toString(o2[i]);
						  }
						  f2 = ret;
						  this._openCells = f2;
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "owner")) {
						this._owner = Runtime.toString(Runtime.getField(value, "owner", 947296307, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "prefabId")) {
						this._prefabId = Runtime.toString(Runtime.getField(value, "prefabId", 1744026495, true));
					}
				}
			}
			unchecked {
				{
					// type is read without a presence check, like coords; it is kept as a plain
					// string, and this class does not pick a subclass from it.
					this._type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
				}
			}
		}
		
		
		protected string _type;
		
		public string type {
			get {
				return this._get_type();
			}
		}
		
		
		protected string _prefabId;
		
		public string prefabId {
			get {
				return this._get_prefabId();
			}
		}
		
		
		protected string _owner;
		
		public string owner {
			get {
				return this._get_owner();
			}
		}
		
		
		/// <summary>
		/// _openCells is the array built in the constructor and is returned as is, so a caller
		/// writing into it changes this cell's data.
		/// </summary>
		protected string[] _openCells;
		
		public string[] openCells {
			get {
				return this._get_openCells();
			}
		}
		
		
		protected string _npcPack;
		
		public string npcPack {
			get {
				return this._get_npcPack();
			}
		}
		
		
		protected string _npcDefaultMapId;
		
		public string npcDefaultMapId {
			get {
				return this._get_npcDefaultMapId();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _location;
		
		public System.Collections.Generic.Dictionary<string,string> location {
			get {
				return this._get_location();
			}
		}
		
		
		protected RestrictionsDef _fogRestriction;
		
		public RestrictionsDef fogRestriction {
			get {
				return this._get_fogRestriction();
			}
		}
		
		
		protected string _firstRewardPack;
		
		public string firstRewardPack {
			get {
				return this._get_firstRewardPack();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _cost;
		
		public System.Collections.Generic.Dictionary<string,int> cost {
			get {
				return this._get_cost();
			}
		}
		
		
		protected evtedor.lanvetor.commonTypes.Vector _coords;
		
		public evtedor.lanvetor.commonTypes.Vector coords {
			get {
				return this._get_coords();
			}
		}
		
		
		protected RestrictionsDef _buyRestriction;
		
		public RestrictionsDef buyRestriction {
			get {
				return this._get_buyRestriction();
			}
		}
		
		
		protected string _battleReportIcon;
		
		public string battleReportIcon {
			get {
				return this._get_battleReportIcon();
			}
		}
		
		
		protected string _get_battleReportIcon(){
			unchecked {
				return this._battleReportIcon;
			}
		}
		
		
		protected RestrictionsDef _get_buyRestriction(){
			unchecked {
				return this._buyRestriction;
			}
		}
		
		
		protected evtedor.lanvetor.commonTypes.Vector _get_coords(){
			unchecked {
				return this._coords;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_cost(){
			unchecked {
				return this._cost;
			}
		}
		
		
		protected string _get_firstRewardPack(){
			unchecked {
				return this._firstRewardPack;
			}
		}
		
		
		protected RestrictionsDef _get_fogRestriction(){
			unchecked {
				return this._fogRestriction;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,string> _get_location(){
			unchecked {
				return this._location;
			}
		}
		
		
		protected string _get_npcDefaultMapId(){
			unchecked {
				return this._npcDefaultMapId;
			}
		}
		
		
		protected string _get_npcPack(){
			unchecked {
				return this._npcPack;
			}
		}
		
		
		protected string[] _get_openCells(){
			unchecked {
				return this._openCells;
			}
		}
		
		
		protected string _get_owner(){
			unchecked {
				return this._owner;
			}
		}
		
		
		protected string _get_prefabId(){
			unchecked {
				return this._prefabId;
			}
		}
		
		
		protected string _get_type(){
			unchecked {
				return this._type;
			}
		}
	}
}
