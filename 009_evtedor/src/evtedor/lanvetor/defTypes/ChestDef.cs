/*
 * Builds a chest definition from a dynamic object, reading its keys in alphabetical order in a
 * single pass. Nested objects become string-keyed Dictionaries, arrays become typed C# arrays, and
 * nested records become ChestLimitedDef and ChestRewardCategory objects. Four keys are optional
 * (free, limited, rewardCount and tutorial) and leave their fields null when absent; every other
 * key is read without a presence check. All results are exposed through read-only properties
 * backed by protected getters, and these return the stored Dictionary and array instances
 * themselves.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestDef : object {
		public    ChestDef(object value){
			unchecked {
								// buyCost becomes a string-to-int map by iterating the
								// sub-object's field names and converting each value with toInt.
								// An empty sub-object gives an empty map, and Add would throw if a
								// name appeared twice.
								object _this = haxe.lang.Runtime.getField(value, ((string)("buyCost")), 185780403, true);
				global::System.Collections.Generic.Dictionary<string, int> outMap = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int _g = 0;
					global::haxe.root.Array @in = global::haxe.root.Reflect.fields(_this);
					while (_g < @in.length){
						string key = global::haxe.lang.Runtime.toString(@in.__get(_g));
						++_g;
						string key1 = ((string) (key) );
						int value1 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this, key))) );
						outMap.Add(key1, value1);
					}
				}
				
				this._buyCost = outMap;
				this._desc = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("desc")), 1114005073, true));
				// free is read only when present, so null, false and true remain three distinct
				// states.
				if (global::haxe.root.Reflect.hasField(value, ((string)("free")))){
					this._free = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("free")), 1136827564, true))) );
				}
				
				this._icon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("icon")), 1169352569, true));
				// When present, limited is parsed by ChestLimitedDef. When absent the field stays
				// null, so code that reads limited.startTime must check for null first.
				if (global::haxe.root.Reflect.hasField(value, ((string)("limited")))){
					this._limited = new global::lanvetor.evtedor.defData.ChestLimitedDef(haxe.lang.Runtime.getField(value, ((string)("limited")), 250870874, true));
				}
				
				this._name = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("name")), 1224700491, true));
				// packAmount arrives as a double and is truncated to int, so 5.9 becomes 5.
				this._packAmount = ((int) (haxe.lang.Runtime.getField_f(value, ((string)("packAmount")), 396330385, true)) );
				// packCost uses the same field walk as buyCost but fills its own Dictionary, so
				// the two maps never share an instance.
				object _this1 = haxe.lang.Runtime.getField(value, ((string)("packCost")), 629580230, true);
				global::System.Collections.Generic.Dictionary<string, int> outMap1 = new global::System.Collections.Generic.Dictionary<string, int>();
				{
					int _g1 = 0;
					global::haxe.root.Array in1 = global::haxe.root.Reflect.fields(_this1);
					while (_g1 < in1.length){
						string key2 = global::haxe.lang.Runtime.toString(in1.__get(_g1));
						++_g1;
						string key3 = ((string) (key2) );
						int value2 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this1, key2))) );
						outMap1.Add(key3, value2);
					}
				}
				
				this._packCost = outMap1;
				this._prefab = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("prefab")), 783733380, true));
				this._rarity = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("rarity")), 976735275, true));
				// rewardCategories maps each field name to an array. The value under each name
				// must be an array, and each of its elements is parsed into a ChestRewardCategory
				// at the same index. Example: {x: [c0, c1], y: []} gives x→two categories and y→an
				// empty array.
				object _this2 = haxe.lang.Runtime.getField(value, ((string)("rewardCategories")), 2097871659, true);
				global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ChestRewardCategory[]> outMap2 = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ChestRewardCategory[]>();
				{
					int _g2 = 0;
					global::haxe.root.Array in2 = global::haxe.root.Reflect.fields(_this2);
					while (_g2 < in2.length){
						string key4 = global::haxe.lang.Runtime.toString(in2.__get(_g2));
						++_g2;
						string key5 = ((string) (key4) );
						// The inner array for each name is sized from that name's source array
						// length, so the typed array and its source always have the same number of
						// entries.
						global::lanvetor.evtedor.defData.ChestRewardCategory[] value3 = new global::lanvetor.evtedor.defData.ChestRewardCategory[((global::haxe.root.Array) (global::haxe.root.Reflect.field(_this2, key4)) ).length];
						int _g3 = 0;
						int _g4 = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(_this2, key4)) ).length;
						while (_g3 < _g4){
							int i = _g3++;
							global::lanvetor.evtedor.defData.ChestRewardCategory o = new global::lanvetor.evtedor.defData.ChestRewardCategory(((global::haxe.root.Array) (global::haxe.root.Reflect.field(_this2, key4)) ).__get(i));
							value3[i] = o;
						}
						
						outMap2.Add(key5, value3);
					}
				}
				
				this._rewardCategories = outMap2;
				// rewardCount is optional and converted with toInt into a nullable int. An absent
				// key gives null, while an explicit 0 stays 0.
				if (global::haxe.root.Reflect.hasField(value, ((string)("rewardCount")))){
					this._rewardCount = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, ((string)("rewardCount")), 1485948640, true))) );
				}
				
				// rewardUrns must be an array, and each of its elements, an object, becomes its
				// own string-to-int Dictionary at the same index. Example: [{a: 1}, {b: 2, c: 3}]
				// gives two maps, one with a single entry and one with two.
				global::System.Collections.Generic.Dictionary<string, int>[] _g5 = new global::System.Collections.Generic.Dictionary<string, int>[((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("rewardUrns")), 331612913, true)) ).length];
				int _g6 = 0;
				int _g7 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("rewardUrns")), 331612913, true)) ).length;
				while (_g6 < _g7){
					int i1 = _g6++;
					// Each element's fields are walked with their own counter _g8, so the inner
					// loop does not disturb the outer index i1.
					object _this3 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, ((string)("rewardUrns")), 331612913, true)) ).__get(i1);
					global::System.Collections.Generic.Dictionary<string, int> outMap3 = new global::System.Collections.Generic.Dictionary<string, int>();
					{
						int _g8 = 0;
						global::haxe.root.Array in3 = global::haxe.root.Reflect.fields(_this3);
						while (_g8 < in3.length){
							string key6 = global::haxe.lang.Runtime.toString(in3.__get(_g8));
							++_g8;
							string key7 = ((string) (key6) );
							int value4 = ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(_this3, key6))) );
							outMap3.Add(key7, value4);
						}
					}
					
					_g5[i1] = outMap3;
				}
				
				this._rewardUrns = _g5;
				// tutorial is the last key read and is optional in the same way as free: when
				// absent it stays null.
				if (global::haxe.root.Reflect.hasField(value, ((string)("tutorial")))){
					this._tutorial = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, ((string)("tutorial")), 45453214, true))) );
				}
				
			}
		}
		
		
		/// <summary>
		/// No public property has a setter, but the collection properties hand out the stored
		/// Dictionary or array itself. Changing its contents changes what every later reader of
		/// this chest sees.
		/// </summary>
		public   global::System.Nullable<bool> tutorial{
			get {
				return this._get_tutorial();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int>[] rewardUrns{
			get {
				return this._get_rewardUrns();
			}
		}
		
		
		public   global::System.Nullable<int> rewardCount{
			get {
				return this._get_rewardCount();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ChestRewardCategory[]> rewardCategories{
			get {
				return this._get_rewardCategories();
			}
		}
		
		
		public   string rarity{
			get {
				return this._get_rarity();
			}
		}
		
		
		public   string prefab{
			get {
				return this._get_prefab();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int> packCost{
			get {
				return this._get_packCost();
			}
		}
		
		
		public   int packAmount{
			get {
				return this._get_packAmount();
			}
		}
		
		
		public   string name{
			get {
				return this._get_name();
			}
		}
		
		
		public   global::lanvetor.evtedor.defData.ChestLimitedDef limited{
			get {
				return this._get_limited();
			}
		}
		
		
		public   string icon{
			get {
				return this._get_icon();
			}
		}
		
		
		public   global::System.Nullable<bool> free{
			get {
				return this._get_free();
			}
		}
		
		
		public   string desc{
			get {
				return this._get_desc();
			}
		}
		
		
		public   global::System.Collections.Generic.Dictionary<string, int> buyCost{
			get {
				return this._get_buyCost();
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_buyCost(){
			unchecked {
				return this._buyCost;
			}
		}
		
		
		protected    string _get_desc(){
			unchecked {
				return this._desc;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_free(){
			unchecked {
				return this._free;
			}
		}
		
		
		protected    string _get_icon(){
			unchecked {
				return this._icon;
			}
		}
		
		
		protected    global::lanvetor.evtedor.defData.ChestLimitedDef _get_limited(){
			unchecked {
				return this._limited;
			}
		}
		
		
		protected    string _get_name(){
			unchecked {
				return this._name;
			}
		}
		
		
		protected    int _get_packAmount(){
			unchecked {
				return this._packAmount;
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int> _get_packCost(){
			unchecked {
				return this._packCost;
			}
		}
		
		
		protected    string _get_prefab(){
			unchecked {
				return this._prefab;
			}
		}
		
		
		protected    string _get_rarity(){
			unchecked {
				return this._rarity;
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ChestRewardCategory[]> _get_rewardCategories(){
			unchecked {
				return this._rewardCategories;
			}
		}
		
		
		protected    global::System.Nullable<int> _get_rewardCount(){
			unchecked {
				return this._rewardCount;
			}
		}
		
		
		protected    global::System.Collections.Generic.Dictionary<string, int>[] _get_rewardUrns(){
			unchecked {
				return this._rewardUrns;
			}
		}
		
		
		protected    global::System.Nullable<bool> _get_tutorial(){
			unchecked {
				return this._tutorial;
			}
		}
		
		
		/// <summary>
		/// The fields are assigned only in the constructor. The four optional ones (_free,
		/// _limited, _rewardCount and _tutorial) stay null when their keys are missing.
		/// </summary>
		protected   global::System.Collections.Generic.Dictionary<string, int> _buyCost;
		
		protected   string _desc;
		
		protected   global::System.Nullable<bool> _free;
		
		protected   string _icon;
		
		protected   global::lanvetor.evtedor.defData.ChestLimitedDef _limited;
		
		protected   string _name;
		
		protected   int _packAmount;
		
		protected   global::System.Collections.Generic.Dictionary<string, int> _packCost;
		
		protected   string _prefab;
		
		protected   string _rarity;
		
		protected   global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.ChestRewardCategory[]> _rewardCategories;
		
		protected   global::System.Nullable<int> _rewardCount;
		
		protected   global::System.Collections.Generic.Dictionary<string, int>[] _rewardUrns;
		
		protected   global::System.Nullable<bool> _tutorial;
	}
}
