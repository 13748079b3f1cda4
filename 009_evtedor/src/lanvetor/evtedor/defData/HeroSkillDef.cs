/*
 * Reads a hero skill: description, short description and type as strings, and an effect object
 * turned into a HeroSkillDef_effect. All four fields are required and read once in the
 * constructor. The type string is kept as it is and is not matched against which effect slots are
 * filled.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroSkillDef
    {
        public HeroSkillDef(object value) {
            unchecked {
                this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", ((int) (1114005073) ), true));
                // HeroSkillDef_effect reads only the effect kinds present in this object and
                // leaves the rest null.
                this._effect = new global::lanvetor.evtedor.defData.HeroSkillDef_effect(global::haxe.lang.Runtime.getField(value, "effect", ((int) (1621318289) ), true));
                this._shortDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "shortDesc", ((int) (321453293) ), true));
                // type is plain text. Nothing here checks it against a set of known values.
                this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", ((int) (1292432058) ), true));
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
        
        protected global::lanvetor.evtedor.defData.HeroSkillDef_effect _effect = default(global::lanvetor.evtedor.defData.HeroSkillDef_effect);
        
        public global::lanvetor.evtedor.defData.HeroSkillDef_effect effect {
            get {
                unchecked {
                    return this._get_effect();
                }
            }
            
        }
        
        
        protected string _shortDesc = default(string);
        
        public string shortDesc {
            get {
                unchecked {
                    return this._get_shortDesc();
                }
            }
            
        }
        
        protected string _type = default(string);
        
        public string type {
            get {
                unchecked {
                    return this._get_type();
                }
            }
            
        }
        
        protected string _get_desc() {
            unchecked {
                return this._desc;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroSkillDef_effect _get_effect() {
            unchecked {
                return this._effect;
            }
        }
        
        
        protected string _get_shortDesc() {
            unchecked {
                return this._shortDesc;
            }
        }
        
        
        protected string _get_type() {
            unchecked {
                return this._type;
            }
        }
        
        
    }
}
