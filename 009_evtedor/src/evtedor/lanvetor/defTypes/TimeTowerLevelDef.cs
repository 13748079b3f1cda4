/*
 * Extends a tower level with one required integer, duration. It is read after the base
 * TowerLevelDef constructor has consumed the same source object.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
    public class TimeTowerLevelDef : global::lanvetor.evtedor.defData.TowerLevelDef {
        public     TimeTowerLevelDef(object value) : base(value) {
            {
                // The double from getField_f is truncated toward zero, so 2.5 becomes 2.
                this._duration = ((int) (haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
            }
            
        }
        public     int duration { get { return this._get_duration(); } }
        protected  int _duration;
        protected  int _get_duration(){
            return this._duration;
        }
        
        
    }

}
