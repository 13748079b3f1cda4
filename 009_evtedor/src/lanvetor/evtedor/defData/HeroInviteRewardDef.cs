/*
 * Invite reward that grants a hero by id, optionally with initial boost state. A boost object,
 * when present, becomes a HeroBoostData whose level and fusion counter can later change through
 * its Dispatch method.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroInviteRewardDef
    {
        public HeroInviteRewardDef(object value) {
            unchecked {
                // boost is optional, and without the key the property stays null. id is required
                // and is read after the boost check.
                if (global::haxe.root.Reflect.hasField(value, "boost")) {
                    this._boost = new global::lanvetor.evtedor.defData.HeroBoostData(global::haxe.lang.Runtime.getField(value, "boost", ((int) (922232611) ), true));
                }
                
                this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
            }
        }
        
        
        protected string _id = default(string);
        
        public string id {
            get {
                unchecked {
                    return this._get_id();
                }
            }
            
        }
        
        /// <summary>
        /// The same HeroBoostData instance is returned on every read, so changes dispatched to it
        /// are visible through this reward.
        /// </summary>
        protected global::lanvetor.evtedor.defData.HeroBoostData _boost = default(global::lanvetor.evtedor.defData.HeroBoostData);
        
        public global::lanvetor.evtedor.defData.HeroBoostData boost {
            get {
                unchecked {
                    return this._get_boost();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroBoostData _get_boost() {
            unchecked {
                return this._boost;
            }
        }
        
        
        protected string _get_id() {
            unchecked {
                return this._id;
            }
        }
        
        
    }
}
