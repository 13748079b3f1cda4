/*
 * Wraps a min and max pair read as doubles with getField_f and stored without truncation; no
 * ordering between the two values is enforced.
 */
namespace lanvetor.evtedor.defData {
    public class VideoOfferSpawnTimeDef_poor {
        public VideoOfferSpawnTimeDef_poor(object value) {
            // max is read before min, but the two reads are independent, so the order does not
            // matter.
            this._max = haxe.lang.Runtime.getField_f(value, "max", 5442212, true);
            this._min = haxe.lang.Runtime.getField_f(value, "min", 5443986, true);
        }
        
        public double min {
            get { return this._get_min(); }
        }
        
        public double max {
            get { return this._get_max(); }
        }
        
        protected double _max;

        protected double _get_max() {
            return this._max;
        }
        
        protected double _min;

        protected double _get_min() {
            return this._min;
        }
    }
}
