/*
 * Adds a required integer damage to a map item level, read after the MapItemLevelDef base
 * constructor has processed the same source. The double is truncated, so 7.9 becomes 7.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
    public class TowerLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
        public     TowerLevelDef(object value) : base(value) {
            {
                this._damage = ((int) (haxe.lang.Runtime.getField_f(value, "damage", 501518447, true)) );
            }
            
        }
        public     int damage { get { return this._get_damage(); } }
        protected  int _damage;
        protected  int _get_damage(){
            return this._damage;
        }
        
        
    }

}
