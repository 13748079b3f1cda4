/*
 * Reads the whole invite setup: a list of count-based rewards, one reward tied to a level, a
 * maximum count and a reward level. The constructor builds the byCount array first, one
 * InviteCountDef per element with indices kept. It then reads byLevel into an InviteRewardDef and
 * reads the two integers. All four fields are required, and byCount is not checked against
 * maxCount, nor byLevel against rewardLevel.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class InvitesDef
    {
        public InvitesDef(object value) {
            unchecked {
                // byCount must be a haxe Array, or the cast throws. The loop walks from the last
                // index to 0, so an input of length 4 is written at 3, 2, 1 and 0, and the result
                // keeps source order. An empty array gives no entries.
                global::haxe.root.Array _g = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "byCount", ((int) (704041848) ), true)) );
                int l = _g.length;
                global::lanvetor.evtedor.defData.InviteCountDef[] r = new global::lanvetor.evtedor.defData.InviteCountDef[l];
                while ((( l--) > 0)) {
                    r[l] = new global::lanvetor.evtedor.defData.InviteCountDef(_g.__get(l)) ;
                }
                
                this._byCount = r;
                // byLevel is required here, even though every part inside InviteRewardDef is
                // optional. An empty object gives a reward with all parts null.
                this._byLevel = new global::lanvetor.evtedor.defData.InviteRewardDef(global::haxe.lang.Runtime.getField(value, "byLevel", ((int) (1375118381) ), true));
                // Truncated from double to int. The value is not compared with the userCount
                // values in byCount.
                this._maxCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxCount", ((int) (1954584459) ), true) )) ;
                this._rewardLevel = ((int) (global::haxe.lang.Runtime.getField_f(value, "rewardLevel", ((int) (9541525) ), true) )) ;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.InviteCountDef[] _byCount = default(global::lanvetor.evtedor.defData.InviteCountDef[]);
        
        public global::lanvetor.evtedor.defData.InviteCountDef[] byCount {
            get {
                unchecked {
                    return this._get_byCount();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.InviteRewardDef _byLevel = default(global::lanvetor.evtedor.defData.InviteRewardDef);
        
        public global::lanvetor.evtedor.defData.InviteRewardDef byLevel {
            get {
                unchecked {
                    return this._get_byLevel();
                }
            }
            
        }
        
        
        protected int _maxCount = default(int);
        
        public int maxCount {
            get {
                unchecked {
                    return this._get_maxCount();
                }
            }
            
        }
        
        
        protected int _rewardLevel = default(int);
        
        public int rewardLevel {
            get {
                unchecked {
                    return this._get_rewardLevel();
                }
            }
            
        }
        
        protected global::lanvetor.evtedor.defData.InviteCountDef[] _get_byCount() {
            unchecked {
                return this._byCount;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.InviteRewardDef _get_byLevel() {
            unchecked {
                return this._byLevel;
            }
        }
        
        
        protected int _get_maxCount() {
            unchecked {
                return this._maxCount;
            }
        }
        
        
        protected int _get_rewardLevel() {
            unchecked {
                return this._rewardLevel;
            }
        }
        
        
    }
}
