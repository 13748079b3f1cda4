/*
 * Adds a required integer capacity to a map item level, read after the base MapItemLevelDef
 * constructor. The double from getField_f is truncated, so 20.6 becomes 20.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
    public class TrainingGroundLevelDef : global::lanvetor.evtedor.defData.MapItemLevelDef {
        public     TrainingGroundLevelDef(object value) : base(value) {
            {
                this._capacity = ((int) (haxe.lang.Runtime.getField_f(value, "capacity", 1136329018, true)) );
            }
            
        }
        public     int capacity { get { return this._get_capacity(); } }
        protected  int _capacity;
        protected  int _get_capacity(){
            return this._capacity;
        }
        
        
    }

}
