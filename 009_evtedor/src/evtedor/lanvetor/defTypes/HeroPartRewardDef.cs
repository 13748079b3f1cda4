/*
 * Reads a hero-part reward: the hero id as a string plus a min and a max integer. All three are
 * required and returned unchanged by read-only properties.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroPartRewardDef{
        public HeroPartRewardDef(object value){
            this._heroId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
            // Nothing here checks min <= max. A source with min 5 and max 3 is stored as given, so
            // code that picks a value between them has to deal with that order itself.
            this._max = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "max", 5442212, true));
            this._min = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "min", 5443986, true));
        }
        
        protected string _heroId;
        
        protected int _max;
        
        protected int _min;
        
        public string heroId{
            get{
                return this._get_heroId();
            }
            
        }
        
        
        public int max{
            get{
                return this._get_max();
            }
            
        }
        
        
        public int min{
            get{
                return this._get_min();
            }
            
        }
        
        
        protected string _get_heroId(){
            return this._heroId;
        }
        
        
        protected int _get_max(){
            return this._max;
        }
        
        
        protected int _get_min(){
            return this._min;
        }
        
    }
}
