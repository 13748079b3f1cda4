/*
 * Offer reward entry that points at a hero boost consumable by id together with a count. It is
 * read on top of the CommonOfferRewardDef data from the same object.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostConsumableOfferRewardDef : global::lanvetor.evtedor.defData.CommonOfferRewardDef
    {
        /// <summary>
        /// The base constructor reads its own fields first. count is truncated from double to int,
        /// and id goes through toString. Neither field is optional, and count gets no range check,
        /// so 0 or negative values are kept as read.
        /// </summary>
        public HeroBoostConsumableOfferRewardDef(object value) : base(((object) (value) )) {
            unchecked {
                this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", ((int) (1248019663) ), true) )) ;
                this._id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "id", 23515, true));
            }
        }
        
        
        protected int _count = default(int);
        
        public int count {
            get {
                unchecked {
                    return this._get_count();
                }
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
        
        protected int _get_count() {
            unchecked {
                return this._count;
            }
        }
        
        
        protected string _get_id() {
            unchecked {
                return this._id;
            }
        }
        
        
    }
}
