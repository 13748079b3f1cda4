/*
 * Pairs an integer userCount with an InviteRewardDef. Both keys are required, and InviteRewardDef
 * reads the reward sub-object.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class InviteCountDef{
        public InviteCountDef(object value){
            this._reward = new evtedor.lanvetor.defTypes.InviteRewardDef(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
            // userCount is stored as given. Any ordering among entries comes only from the source
            // array that InvitesDef copies.
            this._userCount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "userCount", 1949692548, true));
        }
        
        protected evtedor.lanvetor.defTypes.InviteRewardDef _reward;
        
        protected int _userCount;
        
        public evtedor.lanvetor.defTypes.InviteRewardDef reward{
            get{
                return this._get_reward();
            }
            
        }
        
        
        public int userCount{
            get{
                return this._get_userCount();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.InviteRewardDef _get_reward(){
            return this._reward;
        }
        
        
        protected int _get_userCount(){
            return this._userCount;
        }
        
    }
}
