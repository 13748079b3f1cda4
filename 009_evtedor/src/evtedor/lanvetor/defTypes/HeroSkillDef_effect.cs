/*
 * Reads the effect part of a hero skill, where each of eight possible keys holds a separate boost
 * definition. Each key is checked with Reflect.hasField, and only a present key has its sub-object
 * handed to the matching definition class. Absent keys leave their field null. The checks are
 * independent, so an effect may carry none, one or several blocks, and readers must null-check
 * every property they use.
 */
using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroSkillDef_effect{
        public HeroSkillDef_effect(object value){
            // For example, an effect object containing only unitBoost makes unitBoost non-null and
            // leaves the other seven properties null.
            if (global::haxe.root.Reflect.hasField(value, "abilAddBoost")) {
                this._abilAddBoost = new evtedor.lanvetor.defTypes.AbilAddSkillDef(global::haxe.lang.Runtime.getField(value, "abilAddBoost", 622336102, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "abilMultBoost")) {
                this._abilMultBoost = new evtedor.lanvetor.defTypes.AbilMultSkillDef(global::haxe.lang.Runtime.getField(value, "abilMultBoost", 1629511023, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "explodeOnDeathBoost")) {
                this._explodeOnDeathBoost = new evtedor.lanvetor.defTypes.ExplodeOnDeathSkillDef(global::haxe.lang.Runtime.getField(value, "explodeOnDeathBoost", 1938023119, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "rangeBuildingBoost")) {
                this._rangeBuildingBoost = new evtedor.lanvetor.defTypes.RangeBuildingBoostSkillDef(global::haxe.lang.Runtime.getField(value, "rangeBuildingBoost", 1528064018, true));
            }
            
            // resGenIncrease, rewardIncrease and safeboxIncrease are all built as
            // RewardIncreaseSkillDef from different keys. A value under one key never fills
            // another, so the property name, not the type, tells them apart.
            if (global::haxe.root.Reflect.hasField(value, "resGenIncrease")) {
                this._resGenIncrease = new evtedor.lanvetor.defTypes.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "resGenIncrease", 664142578, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "rewardIncrease")) {
                this._rewardIncrease = new evtedor.lanvetor.defTypes.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "rewardIncrease", 1266981457, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "safeboxIncrease")) {
                this._safeboxIncrease = new evtedor.lanvetor.defTypes.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "safeboxIncrease", 741397696, true));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "unitBoost")) {
                this._unitBoost = new evtedor.lanvetor.defTypes.UnitBoostSkillDef(global::haxe.lang.Runtime.getField(value, "unitBoost", 903556607, true));
            }
            
        }
        
        /// <summary>
        /// Each field stays null unless its key was present in the source.
        /// </summary>
        protected evtedor.lanvetor.defTypes.AbilAddSkillDef _abilAddBoost;
        
        protected evtedor.lanvetor.defTypes.AbilMultSkillDef _abilMultBoost;
        
        protected evtedor.lanvetor.defTypes.ExplodeOnDeathSkillDef _explodeOnDeathBoost;
        
        protected evtedor.lanvetor.defTypes.RangeBuildingBoostSkillDef _rangeBuildingBoost;
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _resGenIncrease;
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _rewardIncrease;
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _safeboxIncrease;
        
        protected evtedor.lanvetor.defTypes.UnitBoostSkillDef _unitBoost;
        
        public evtedor.lanvetor.defTypes.AbilAddSkillDef abilAddBoost{
            get{
                return this._get_abilAddBoost();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.AbilMultSkillDef abilMultBoost{
            get{
                return this._get_abilMultBoost();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.ExplodeOnDeathSkillDef explodeOnDeathBoost{
            get{
                return this._get_explodeOnDeathBoost();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.RangeBuildingBoostSkillDef rangeBuildingBoost{
            get{
                return this._get_rangeBuildingBoost();
            }
            
        }
        
        
        /// <summary>
        /// Same type as rewardIncrease and safeboxIncrease; null when resGenIncrease was absent.
        /// </summary>
        public evtedor.lanvetor.defTypes.RewardIncreaseSkillDef resGenIncrease{
            get{
                return this._get_resGenIncrease();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.RewardIncreaseSkillDef rewardIncrease{
            get{
                return this._get_rewardIncrease();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.RewardIncreaseSkillDef safeboxIncrease{
            get{
                return this._get_safeboxIncrease();
            }
            
        }
        
        
        /// <summary>
        /// Null when the source had no unitBoost key.
        /// </summary>
        public evtedor.lanvetor.defTypes.UnitBoostSkillDef unitBoost{
            get{
                return this._get_unitBoost();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.AbilAddSkillDef _get_abilAddBoost(){
            return this._abilAddBoost;
        }
        
        
        protected evtedor.lanvetor.defTypes.AbilMultSkillDef _get_abilMultBoost(){
            return this._abilMultBoost;
        }
        
        
        protected evtedor.lanvetor.defTypes.ExplodeOnDeathSkillDef _get_explodeOnDeathBoost(){
            return this._explodeOnDeathBoost;
        }
        
        
        protected evtedor.lanvetor.defTypes.RangeBuildingBoostSkillDef _get_rangeBuildingBoost(){
            return this._rangeBuildingBoost;
        }
        
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _get_resGenIncrease(){
            return this._resGenIncrease;
        }
        
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _get_rewardIncrease(){
            return this._rewardIncrease;
        }
        
        
        protected evtedor.lanvetor.defTypes.RewardIncreaseSkillDef _get_safeboxIncrease(){
            return this._safeboxIncrease;
        }
        
        
        protected evtedor.lanvetor.defTypes.UnitBoostSkillDef _get_unitBoost(){
            return this._unitBoost;
        }
        
    }
}
