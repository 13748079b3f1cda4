/*
 * Reads one headquarters level from a dynamic object after the ResourceStorageLevelDef base has
 * read its part. It adds an integer damage and a map from string keys to integer counts, copied
 * out of a nested object.
 */
using haxe.lang;

using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeadquartersLevelDef : evtedor.lanvetor.defTypes.ResourceStorageLevelDef{
        public HeadquartersLevelDef(object value) : base(value){
            this._damage = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "damage", 501518447, true));
            global::System.Collections.Generic.Dictionary<string, int> _this = default(global::System.Collections.Generic.Dictionary<string, int> );
            // The nested object is walked by its field names. Each name becomes a key and its
            // value is converted with Runtime.toInt: {a: 2, b: 5} gives a→2 and b→5, and an object
            // with no fields gives an empty dictionary. Dictionary.Add throws ArgumentException if
            // a name repeats.
            object o = global::haxe.lang.Runtime.getField(value, "mapItemsAmount", 1109118140, true);
            _this = new global::System.Collections.Generic.Dictionary<string, int>();
            int _g = 0;
            global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(o);
            while (( _g < _g1.length )) {
                string k = global::haxe.lang.Runtime.toString(((object)(_g1.__get(_g))));
                ++_g;
                _this.Add(k, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, k)));
            }
            
            this._mapItemsAmount = _this;
        }
        
        protected int _damage;
        
        protected global::System.Collections.Generic.Dictionary<string, int> _mapItemsAmount;
        
        public int damage{
            get{
                return this._get_damage();
            }
            
        }
        
        
        /// <summary>
        /// Returns the stored dictionary itself, so a change made by one caller is seen by every
        /// other reader of this level.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, int> mapItemsAmount{
            get{
                return this._get_mapItemsAmount();
            }
            
        }
        
        
        protected int _get_damage(){
            return this._damage;
        }
        
        
        protected global::System.Collections.Generic.Dictionary<string, int> _get_mapItemsAmount(){
            return this._mapItemsAmount;
        }
        
    }
}
