/*
 * Reward for invites made of up to three optional parts: a chest reward, a hero reward and an
 * integer real value. Each part is read only when Reflect.hasField reports its key, so any mix,
 * including none, can appear, and missing parts are null. The same type serves InviteCountDef's
 * reward and InvitesDef's byLevel reward.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class InviteRewardDef
    {
        public InviteRewardDef(object value) {
            unchecked {
                // A present chest object goes to ChestInviteRewardDef. A present hero object goes
                // to HeroInviteRewardDef, which may carry its own boost data.
                if (global::haxe.root.Reflect.hasField(value, "chest")) {
                    this._chest = new global::lanvetor.evtedor.defData.ChestInviteRewardDef(global::haxe.lang.Runtime.getField(value, "chest", ((int) (1169598145) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "hero")) {
                    this._hero = new global::lanvetor.evtedor.defData.HeroInviteRewardDef(global::haxe.lang.Runtime.getField(value, "hero", ((int) (1158363130) ), true));
                }
                
                // real uses a nullable int so that a missing key stays null and is not confused
                // with 0. The value goes through toInt and is then boxed and unboxed into an int?.
                if (global::haxe.root.Reflect.hasField(value, "real")) {
                    this._real = ((global::System.Nullable<int>) (((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "real", ((int) (1269255006) ), true))) )) );
                }
                
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.ChestInviteRewardDef _chest = default(global::lanvetor.evtedor.defData.ChestInviteRewardDef);
        
        public global::lanvetor.evtedor.defData.ChestInviteRewardDef chest {
            get {
                unchecked {
                    return this._get_chest();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroInviteRewardDef _hero = default(global::lanvetor.evtedor.defData.HeroInviteRewardDef);
        
        public global::lanvetor.evtedor.defData.HeroInviteRewardDef hero {
            get {
                unchecked {
                    return this._get_hero();
                }
            }
            
        }
        
        
        /// <summary>
        /// Null when the source had no real key.
        /// </summary>
        protected global::System.Nullable<int> _real = default(global::System.Nullable<int>);
        
        public global::System.Nullable<int> real {
            get {
                unchecked {
                    return this._get_real();
                }
            }
            
        }
        
        protected global::lanvetor.evtedor.defData.ChestInviteRewardDef _get_chest() {
            unchecked {
                return this._chest;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroInviteRewardDef _get_hero() {
            unchecked {
                return this._hero;
            }
        }
        
        
        protected global::System.Nullable<int> _get_real() {
            unchecked {
                return this._real;
            }
        }
        
        
    }
}
