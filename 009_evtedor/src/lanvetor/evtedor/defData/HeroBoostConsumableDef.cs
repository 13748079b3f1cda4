/*
 * Holds one hero boost consumable read from a dynamic object: five text values (description, icon,
 * name, rarity and small icon) and one integer exp. Every field is required and is read exactly
 * once in the constructor. Each field is exposed as a read-only property that goes through a
 * protected _get_ method returning the stored value. No value is validated or converted beyond the
 * string and int conversions done while reading.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostConsumableDef
    {
        /// <summary>
        /// Text fields pass through Runtime.toString. exp is read as a double with getField_f and
        /// truncated to int.
        /// </summary>
        public HeroBoostConsumableDef(object value) {
            unchecked {
                this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", ((int) (1114005073) ), true));
                // The cast drops the fraction, so 150.7 becomes 150.
                this._exp = ((int) (global::haxe.lang.Runtime.getField_f(value, "exp", ((int) (5049501) ), true) )) ;
                this._icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "icon", ((int) (1169352569) ), true));
                this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", ((int) (1224700491) ), true));
                // rarity is kept as free text. Nothing here checks it against a fixed set of
                // values.
                this._rarity = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rarity", ((int) (976735275) ), true));
                // smallIcon is read separately from icon. The two are independent strings with no
                // link checked between them.
                this._smallIcon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "smallIcon", ((int) (1827435488) ), true));
            }
        }
        
        
        protected string _desc = default(string);
        
        public string desc {
            get {
                unchecked {
                    return this._get_desc();
                }
            }
            
        }
        
        
        /// <summary>
        /// Holds the exp value as read. No range or sign check is applied.
        /// </summary>
        protected int _exp = default(int);
        
        public int exp {
            get {
                unchecked {
                    return this._get_exp();
                }
            }
            
        }
        
        
        protected string _icon = default(string);
        
        public string icon {
            get {
                unchecked {
                    return this._get_icon();
                }
            }
            
        }
        
        
        protected string _name = default(string);
        
        public string name {
            get {
                unchecked {
                    return this._get_name();
                }
            }
            
        }
        
        
        protected string _rarity = default(string);
        
        public string rarity {
            get {
                unchecked {
                    return this._get_rarity();
                }
            }
            
        }
        
        
        protected string _smallIcon = default(string);
        
        public string smallIcon {
            get {
                unchecked {
                    return this._get_smallIcon();
                }
            }
            
        }
        
        protected string _get_desc() {
            unchecked {
                return this._desc;
            }
        }
        
        
        protected int _get_exp() {
            unchecked {
                return this._exp;
            }
        }
        
        
        protected string _get_icon() {
            unchecked {
                return this._icon;
            }
        }
        
        
        protected string _get_name() {
            unchecked {
                return this._name;
            }
        }
        
        
        protected string _get_rarity() {
            unchecked {
                return this._rarity;
            }
        }
        
        
        protected string _get_smallIcon() {
            unchecked {
                return this._smallIcon;
            }
        }
        
        
    }
}
