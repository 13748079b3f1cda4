/*
 * Reads an invite reward made of up to three optional parts: a chest block, a hero block and an
 * integer real amount. Each part is checked separately with Reflect.hasField, so any mix may be
 * present and missing parts read as null.
 */
using haxe.lang;

namespace evtedor.lanvetor.defTypes{
    public class InviteRewardDef{
        public InviteRewardDef(object value){
            if (global::haxe.root.Reflect.hasField(value, "chest")) {
                this._chest = new evtedor.lanvetor.defTypes.ChestInviteRewardDef(global::haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "hero")) {
                this._hero = new evtedor.lanvetor.defTypes.HeroInviteRewardDef(global::haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
            }
            
            // real is Nullable<int>, so an absent key gives null rather than 0, while a present
            // value of 0 still gives HasValue true.
            if (global::haxe.root.Reflect.hasField(value, "real")) {
                this._real = ((global::System.Nullable<int>)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "real", 1269255006, true))));
            }
            
        }
        
        protected evtedor.lanvetor.defTypes.ChestInviteRewardDef _chest;
        
        protected evtedor.lanvetor.defTypes.HeroInviteRewardDef _hero;
        
        protected global::System.Nullable<int> _real;
        
        /// <summary>
        /// Null when the source had no chest key.
        /// </summary>
        public evtedor.lanvetor.defTypes.ChestInviteRewardDef chest{
            get{
                return this._get_chest();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.HeroInviteRewardDef hero{
            get{
                return this._get_hero();
            }
            
        }
        
        
        /// <summary>
        /// Check HasValue before reading Value, because Value on null throws
        /// InvalidOperationException.
        /// </summary>
        public global::System.Nullable<int> real{
            get{
                return this._get_real();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.ChestInviteRewardDef _get_chest(){
            return this._chest;
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroInviteRewardDef _get_hero(){
            return this._hero;
        }
        
        
        protected global::System.Nullable<int> _get_real(){
            return this._real;
        }
        
    }
}
