/*
 * Holds one hero boost consumable read from a dynamic object: five text values and one integer.
 * Each is read once in the constructor and exposed through a read-only property that returns the
 * stored field via a protected getter.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroBoostConsumableDef{
        public HeroBoostConsumableDef(object value){
            // Every key here is required. Unlike the optional fields elsewhere in these
            // definitions, no Reflect.hasField check guards any of them.
            this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
            this._exp = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "exp", 5049501, true));
            this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", 1169352569, true));
            this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            this._rarity = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rarity", 976735275, true));
            this._smallIcon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "smallIcon", 1827435488, true));
        }
        
        /// <summary>
        /// The fields are protected and set only in this constructor, so an instance keeps its
        /// values unless a subclass assigns them.
        /// </summary>
        protected string _desc;
        
        protected int _exp;
        
        protected string _icon;
        
        protected string _name;
        
        protected string _rarity;
        
        protected string _smallIcon;
        
        public string desc{
            get{
                return this._get_desc();
            }
            
        }
        
        
        /// <summary>
        /// Integer taken from the exp key. Nothing here limits its range, so zero or negative
        /// values pass through unchanged.
        /// </summary>
        public int exp{
            get{
                return this._get_exp();
            }
            
        }
        
        
        public string icon{
            get{
                return this._get_icon();
            }
            
        }
        
        
        public string name{
            get{
                return this._get_name();
            }
            
        }
        
        
        public string rarity{
            get{
                return this._get_rarity();
            }
            
        }
        
        
        public string smallIcon{
            get{
                return this._get_smallIcon();
            }
            
        }
        
        
        protected string _get_desc(){
            return this._desc;
        }
        
        
        protected int _get_exp(){
            return this._exp;
        }
        
        
        protected string _get_icon(){
            return this._icon;
        }
        
        
        protected string _get_name(){
            return this._name;
        }
        
        
        protected string _get_rarity(){
            return this._rarity;
        }
        
        
        protected string _get_smallIcon(){
            return this._smallIcon;
        }
        
    }
}
