/*
 * Extends the story map cell with city data: a required attack restriction, an optional
 * firstReward table, an optional minimumNpcRating, a name, and a rate table of integers keyed by
 * field name. The base constructor runs first, so the GlobalMapCellDef fields and
 * captureTutorialStage are already read from the same object before these fields are parsed. Every
 * value is stored once in the constructor and exposed through read-only properties.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellCityDef : global::evtedor.lanvetor.defTypes.GlobalMapCellStoryDef {
		
		public GlobalMapCellCityDef(object value) : base(value) {
			unchecked {
				{
					// attackRestriction has no hasField guard, unlike buyRestriction and
					// fogRestriction in the base cell, and is wrapped in a RestrictionsDef on
					// every successful construction.
					this._attackRestriction = new global::evtedor.lanvetor.defTypes.RestrictionsDef(Runtime.getField(value, "attackRestriction", 972493092, true));
				}
			}
			unchecked {
				{
					// firstReward is optional: if it is absent, _firstReward stays null instead of
					// becoming an empty dictionary.
					if (haxe.root.Reflect.hasField(value, "firstReward")) {
						  System.Collections.Generic.Dictionary<string,int> f = null;
						  object o = Runtime.getField(value, "firstReward", 1874611135, true);
						  {
							  System.Collections.Generic.Dictionary<string,int> temp_hash15 = new System.Collections.Generic.Dictionary<string,int>();
							   int _g_counter_65 = 0;
							   haxe.root.Array fields = haxe.root.Reflect.fields(o);
							  while (( _g_counter_65 < fields.length )) {
								   int temp_expr22 = _g_counter_65++;
								   string field =  (( string )(((object) (fields[temp_expr22]) )) );
								  temp_hash15.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
							  }
							  f = temp_hash15;
						  }
						  this._firstReward = f;
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "minimumNpcRating")) {
						this._minimumNpcRating = Runtime.toInt(Runtime.getField(value, "minimumNpcRating", 1099731248, true));
					}
				}
			}
			unchecked {
				{
					// name is a required string; the GlobalMapCellDef base has no name of its own.
					this._name = Runtime.toString(Runtime.getField(value, "name", 1224700491, true));
				}
			}
			unchecked {
				{
					  System.Collections.Generic.Dictionary<string,int> f = null;
					  // rate is required and, like firstReward, becomes a dictionary with each
					  // field's value converted by Runtime.toInt; for { food: 10 } rate holds food
					  // → 10.
					  object o = Runtime.getField(value, "rate", 1269060320, true);
					  {
						  System.Collections.Generic.Dictionary<string,int> temp_hash17 = new System.Collections.Generic.Dictionary<string,int>();
						   int _g_counter_66 = 0;
						   haxe.root.Array fields = haxe.root.Reflect.fields(o);
						  while (( _g_counter_66 < fields.length )) {
							   int temp_expr23 = _g_counter_66++;
							   string field =  (( string )(((object) (fields[temp_expr23]) )) );
							  temp_hash17.Add(field, Runtime.toInt(haxe.root.Reflect.field(o, field)));
						  }
						  f = temp_hash17;
					  }
					  this._rate = f;
				}
			}
		}
		
		
		/// <summary>
		/// This _rate is separate from the rate of GlobalMapCellMineDef; the two classes share only
		/// the GlobalMapCellDef base.
		/// </summary>
		protected System.Collections.Generic.Dictionary<string,int> _rate;
		
		public System.Collections.Generic.Dictionary<string,int> rate {
			get {
				return this._get_rate();
			}
		}
		
		
		protected string _name;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		protected int? _minimumNpcRating;
		
		public int? minimumNpcRating {
			get {
				return this._get_minimumNpcRating();
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _firstReward;
		
		public System.Collections.Generic.Dictionary<string,int> firstReward {
			get {
				return this._get_firstReward();
			}
		}
		
		
		protected RestrictionsDef _attackRestriction;
		
		public RestrictionsDef attackRestriction {
			get {
				return this._get_attackRestriction();
			}
		}
		
		
		protected RestrictionsDef _get_attackRestriction(){
			unchecked {
				return this._attackRestriction;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_firstReward(){
			unchecked {
				return this._firstReward;
			}
		}
		
		
		protected int? _get_minimumNpcRating(){
			unchecked {
				// Returns null only when minimumNpcRating was absent; a stored 0 is returned as 0.
				return  ( ( ( this._minimumNpcRating == null || default(int?).Equals(this._minimumNpcRating) )) ? (( global::System.Nullable<int> )default(global::System.Nullable<int>) ) : (( global::System.Nullable<int> )(this._minimumNpcRating) )) ;
			}
		}
		
		
		protected string _get_name(){
			unchecked {
				return this._name;
			}
		}
		
		
		protected System.Collections.Generic.Dictionary<string,int> _get_rate(){
			unchecked {
				return this._rate;
			}
		}
	}
}
