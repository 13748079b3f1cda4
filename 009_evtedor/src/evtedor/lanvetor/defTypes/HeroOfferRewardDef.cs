/*
 * Same shape as HeroInviteRewardDef: a required id and an optional HeroBoostData. It derives from
 * CommonOfferRewardDef, whose constructor reads the shared offer fields from the same value before
 * this one runs.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class HeroOfferRewardDef : evtedor.lanvetor.defTypes.CommonOfferRewardDef{
        public HeroOfferRewardDef(object value) : base(value){
            // boost is null when the source has no boost key.
            if (global::haxe.root.Reflect.hasField(value, "boost")) {
                this._boost = new evtedor.lanvetor.defTypes.HeroBoostData(global::haxe.lang.Runtime.getField(value, "boost", 922232611, true));
            }
            
            this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
        }
        
        protected evtedor.lanvetor.defTypes.HeroBoostData _boost;
        
        protected string _id;
        
        public evtedor.lanvetor.defTypes.HeroBoostData boost{
            get{
                return this._get_boost();
            }
            
        }
        
        
        public string id{
            get{
                return this._get_id();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroBoostData _get_boost(){
            return this._boost;
        }
        
        
        protected string _get_id(){
            return this._id;
        }
        
    }
}
