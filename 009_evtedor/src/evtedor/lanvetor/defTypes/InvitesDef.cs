/*
 * Reads the invite settings: an array of per-count rewards built as InviteCountDef entries, a
 * single InviteRewardDef under byLevel, and two required integers. Every key here is required.
 * Only the nested InviteRewardDef objects have optional fields.
 */
using haxe.lang;

using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class InvitesDef{
        public InvitesDef(object value){
            evtedor.lanvetor.defTypes.InviteCountDef[] result = default(evtedor.lanvetor.defTypes.InviteCountDef[] );
            // byCount must be a haxe Array, and entries keep source order: three source objects
            // give byCount.Length 3, with byCount[0] built from the first. Nothing here sorts
            // entries by userCount or checks for repeated counts.
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(global::haxe.lang.Runtime.getField(value, "byCount", 704041848, true)));
            result = new evtedor.lanvetor.defTypes.InviteCountDef[((int)(tmp.length))];
            int _g1 = 0;
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                result[i] = new evtedor.lanvetor.defTypes.InviteCountDef(((object)(tmp.__get(i))));
            }
            
            this._byCount = result;
            // byLevel is always constructed, but its chest, hero and real may each be null if
            // absent in the sub-object.
            this._byLevel = new evtedor.lanvetor.defTypes.InviteRewardDef(global::haxe.lang.Runtime.getField(value, "byLevel", 1375118381, true));
            this._maxCount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxCount", 1954584459, true));
            this._rewardLevel = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "rewardLevel", 9541525, true));
        }
        
        protected evtedor.lanvetor.defTypes.InviteCountDef[] _byCount;
        
        protected evtedor.lanvetor.defTypes.InviteRewardDef _byLevel;
        
        protected int _maxCount;
        
        protected int _rewardLevel;
        
        /// <summary>
        /// Returns the stored array itself, so writes by a caller are shared with every reader.
        /// </summary>
        public evtedor.lanvetor.defTypes.InviteCountDef[] byCount{
            get{
                return this._get_byCount();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.InviteRewardDef byLevel{
            get{
                return this._get_byLevel();
            }
            
        }
        
        
        public int maxCount{
            get{
                return this._get_maxCount();
            }
            
        }
        
        
        public int rewardLevel{
            get{
                return this._get_rewardLevel();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.InviteCountDef[] _get_byCount(){
            return this._byCount;
        }
        
        
        protected evtedor.lanvetor.defTypes.InviteRewardDef _get_byLevel(){
            return this._byLevel;
        }
        
        
        protected int _get_maxCount(){
            return this._maxCount;
        }
        
        
        protected int _get_rewardLevel(){
            return this._rewardLevel;
        }
        
    }
}
