/*
 * Splits its source into two required sub-objects, poor and rich, and hands each to its own
 * wrapper type, which reads a min and max pair as doubles.
 */
namespace lanvetor.evtedor.defData {
    public class VideoOfferSpawnTimeDef {
        public VideoOfferSpawnTimeDef(object value) {
            // Both entries are read without a presence check, and each wrapper receives only its
            // own sub-object, never the whole source.
            this._poor = new VideoOfferSpawnTimeDef_poor(haxe.lang.Runtime.getField(value, "poor", 1247576290, true));
            this._rich = new VideoOfferSpawnTimeDef_rich(haxe.lang.Runtime.getField(value, "rich", 1269454364, true));
        }
        
        public VideoOfferSpawnTimeDef_rich rich {
            get { return this._get_rich(); }
        }
        
        public VideoOfferSpawnTimeDef_poor poor {
            get { return this._get_poor(); }
        }
        
        protected VideoOfferSpawnTimeDef_poor _poor;

        protected VideoOfferSpawnTimeDef_poor _get_poor() {
            return this._poor;
        }
        
        protected VideoOfferSpawnTimeDef_rich _rich;

        protected VideoOfferSpawnTimeDef_rich _get_rich() {
            return this._rich;
        }
    }
}
