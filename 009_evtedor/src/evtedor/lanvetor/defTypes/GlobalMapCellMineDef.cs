/*
 * Extends the base map cell with mine data: capacity and rate tables of integer amounts, a
 * heroLimit, an optional isSelfMine flag and a mineLevel. The GlobalMapCellDef constructor runs
 * first on the same object, and then these fields are read. All of them except isSelfMine have no
 * presence check. Values are stored once and exposed through read-only properties.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellMineDef : global::evtedor.lanvetor.defTypes.GlobalMapCellDef {
		
		public GlobalMapCellMineDef(object value) : base(value) {
			unchecked {
				{
					  System.Collections.Generic.Dictionary<string,int> f = null;
					  // capacity becomes a dictionary keyed by field name, with values converted
					  // by Runtime.toInt, so { iron: 500 } gives iron → 500. An empty object gives
					  // an empty table.
					  object o = Runtime.getField(value, "capacity", 1136329018, true);
					  {
						  System.Collections.Generic.Dictionary<string,int> temp_hash = new System.Collections.Generic.Dictionary<string,int>();
						   int _g_counter_48 = 0;
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_48 < fields.length )) {
							   int temp_expr6 = _g_counter_48++;
							   string field =  (( string )(((object) (fields[temp_expr6]) )) );
							  temp_hash.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
						  }
						  f = temp_hash;
					  }
					  this._capacity = f;
				}
			}
			unchecked {
				{
					this._heroLimit = Runtime.toInt(Runtime.getField(value, "heroLimit", 827600097, true));
				}
			}
			unchecked {
				{
					// isSelfMine is a nullable bool, so absent data is kept apart from an explicit
					// false.
					if (haxe.root.Reflect.hasField(value, "isSelfMine")) {
						this._isSelfMine = Runtime.toBool(Runtime.getField(value, "isSelfMine", 821022281, true));
					}
				}
			}
			unchecked {
				{
					// mineLevel and heroLimit are plain ints with no missing state once the
					// constructor has run.
					this._mineLevel = Runtime.toInt(Runtime.getField(value, "mineLevel", 206537201, true));
				}
			}
			unchecked {
				{
					  System.Collections.Generic.Dictionary<string,int> f1 = null;
					  // rate is built the same way as capacity, but into its own dictionary; the
					  // two tables share no entries.
					  object o1 = Runtime.getField(value, "rate", 1269060320, true);
					  {
						  System.Collections.Generic.Dictionary<string,int> temp_hash1 = new System.Collections.Generic.Dictionary<string,int>();
						   int _g_counter_50 = 0;
						   haxe.root.Array fields1 = haxe.root.Reflect.fields(o1);
						  while (( _g_counter_50 < fields1.length )) {
							   int temp_expr8 = _g_counter_50++;
							   string field1 =  (( string )(((object) (fields1[temp_expr8]) )) );
							  temp_hash1.Add(field1, Runtime.toInt(haxe.root.Reflect.field(o1, field1)));
						  }
						  f1 = temp_hash1;
					  }
					  this._rate = f1;
				}
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _rate;
		
		public System.Collections.Generic.Dictionary<string,int> rate {
			get {
				return this._get_rate();
			}
		}
		
		
		protected int _mineLevel;
		
		public int mineLevel {
			get {
				return this._get_mineLevel();
			}
		}
		
		
		protected bool? _isSelfMine;
		
		public bool? isSelfMine {
			get {
				return this._get_isSelfMine();
			}
		}
		
		
		protected int _heroLimit;
		
		public int heroLimit {
			get {
				return this._get_heroLimit();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _capacity;
		
		public System.Collections.Generic.Dictionary<string,int> capacity {
			get {
				return this._get_capacity();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_capacity(){
			unchecked {
				return this._capacity;
			}
		}
		
		
		protected int _get_heroLimit(){
			unchecked {
				return this._heroLimit;
			}
		}
		
		
		protected bool? _get_isSelfMine(){
			unchecked {
				// Returns null only when isSelfMine was absent; a stored false comes back as
				// false, not null, since default(bool?) is null.
				return  ( ( ( this._isSelfMine == null || default(bool?).Equals(this._isSelfMine) )) ? (( global::System.Nullable<bool> )default(global::System.Nullable<bool>) ) : (( global::System.Nullable<bool> )(this._isSelfMine) )) ;
			}
		}
		
		
		protected int _get_mineLevel(){
			unchecked {
				return this._mineLevel;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_rate(){
			unchecked {
				return this._rate;
			}
		}
	}
}
