/*
 * Pairs an invite count threshold with the reward given at it, forming one entry of
 * InvitesDef.byCount. Both fields are required: reward is built into an InviteRewardDef before
 * userCount is read and truncated to int.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class InviteCountDef
    {
        public InviteCountDef(object value) {
            unchecked {
                this._reward = new global::lanvetor.evtedor.defData.InviteRewardDef(global::haxe.lang.Runtime.getField(value, "reward", ((int) (186260335) ), true));
                // Nothing checks that userCount is positive or that entries are in rising order.
                this._userCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "userCount", ((int) (1949692548) ), true) )) ;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.InviteRewardDef _reward = default(global::lanvetor.evtedor.defData.InviteRewardDef);
        
        public global::lanvetor.evtedor.defData.InviteRewardDef reward {
            get {
                unchecked {
                    return this._get_reward();
                }
            }
            
        }
        
        
        protected int _userCount = default(int);
        
        public int userCount {
            get {
                unchecked {
                    return this._get_userCount();
                }
            }
            
        }
        
        protected global::lanvetor.evtedor.defData.InviteRewardDef _get_reward() {
            unchecked {
                return this._reward;
            }
        }
        
        
        protected int _get_userCount() {
            unchecked {
                return this._userCount;
            }
        }
        
        
    }
}
