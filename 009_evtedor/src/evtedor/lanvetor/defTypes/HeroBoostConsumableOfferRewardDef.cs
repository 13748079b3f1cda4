/*
 * Reads an offer reward for a hero boost consumable. The CommonOfferRewardDef base reads its share
 * of the value first, then this class adds a required count and a string id, both exposed
 * read-only.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroBoostConsumableOfferRewardDef : evtedor.lanvetor.defTypes.CommonOfferRewardDef{
        public HeroBoostConsumableOfferRewardDef(object value) : base(value){
            // count is stored as given, with no lower bound enforced here.
            this._count = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "count", 1248019663, true));
            this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
        }
        
        protected int _count;
        
        protected string _id;
        
        public int count{
            get{
                return this._get_count();
            }
            
        }
        
        
        public string id{
            get{
                return this._get_id();
            }
            
        }
        
        
        protected int _get_count(){
            return this._count;
        }
        
        
        protected string _get_id(){
            return this._id;
        }
        
    }
}
