/*
 * A multiplier skill that also names a stat, which is required, and a unitId, which is optional
 * and stays null when missing. Both are read after the MultiplierSkillDef base constructor has
 * handled the same source object.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
    public class UnitBoostSkillDef : global::lanvetor.evtedor.defData.MultiplierSkillDef {
        public     UnitBoostSkillDef(object value) : base(value) {
            this._stat = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "stat", 1281090516, true));
            if (global::haxe.root.Reflect.hasField(value, "unitId")) {
                this._unitId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "unitId", 1670689663, true));
            }
        }
        public     string unitId { get { return this._get_unitId(); } }
        public     string stat { get { return this._get_stat(); } }
        protected  string _stat;
        protected  string _unitId;
        protected  string _get_stat(){
            return this._stat;
        }
        
        
        protected  string _get_unitId(){
            return this._unitId;
        }
        
        
    }

}
