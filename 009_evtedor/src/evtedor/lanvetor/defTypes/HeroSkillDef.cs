/*
 * Reads a hero skill: three required strings and a required effect sub-object. The sub-object goes
 * to HeroSkillDef_effect, which reads whichever boost blocks it contains.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroSkillDef{
        public HeroSkillDef(object value){
            this._desc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
            // effect is always constructed, even when the sub-object holds none of the known
            // blocks; every property of the effect is then null.
            this._effect = new evtedor.lanvetor.defTypes.HeroSkillDef_effect(global::haxe.lang.Runtime.getField(value, "effect", 1621318289, true));
            this._shortDesc = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "shortDesc", 321453293, true));
            this._type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true));
        }
        
        protected string _desc;
        
        protected evtedor.lanvetor.defTypes.HeroSkillDef_effect _effect;
        
        protected string _shortDesc;
        
        protected string _type;
        
        public string desc{
            get{
                return this._get_desc();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.HeroSkillDef_effect effect{
            get{
                return this._get_effect();
            }
            
        }
        
        
        public string shortDesc{
            get{
                return this._get_shortDesc();
            }
            
        }
        
        
        /// <summary>
        /// type is kept as a raw string, and nothing here compares it with the blocks present in
        /// effect.
        /// </summary>
        public string type{
            get{
                return this._get_type();
            }
            
        }
        
        
        protected string _get_desc(){
            return this._desc;
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroSkillDef_effect _get_effect(){
            return this._effect;
        }
        
        
        protected string _get_shortDesc(){
            return this._shortDesc;
        }
        
        
        protected string _get_type(){
            return this._type;
        }
        
    }
}
