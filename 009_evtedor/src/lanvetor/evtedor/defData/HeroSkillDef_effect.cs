/*
 * Holds the effect part of a hero skill as a set of optional slots, one per effect kind. Each slot
 * is built only when its key exists in the source object. Eight keys are checked in a fixed order,
 * each mapped to its own skill def type, and three of them (resGenIncrease, rewardIncrease and
 * safeboxIncrease) share RewardIncreaseSkillDef. A missing key leaves its slot null, and nothing
 * limits how many slots are filled. Readers must therefore null-check every property and may find
 * several effects at once, or none.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroSkillDef_effect
    {
        /// <summary>
        /// Each key is checked with Reflect.hasField before getField, so a missing key never
        /// reaches a nested constructor. For example, an effect object holding only unitBoost and
        /// rewardIncrease sets those two properties and leaves the other six null. An empty object
        /// leaves all eight null.
        /// </summary>
        public HeroSkillDef_effect(object value) {
            unchecked {
                if (global::haxe.root.Reflect.hasField(value, "abilAddBoost")) {
                    this._abilAddBoost = new global::lanvetor.evtedor.defData.AbilAddSkillDef(global::haxe.lang.Runtime.getField(value, "abilAddBoost", ((int) (622336102) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "abilMultBoost")) {
                    this._abilMultBoost = new global::lanvetor.evtedor.defData.AbilMultSkillDef(global::haxe.lang.Runtime.getField(value, "abilMultBoost", ((int) (1629511023) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "explodeOnDeathBoost")) {
                    // The explodeOnDeathBoost object goes to ExplodeOnDeathSkillDef and is read
                    // only when present.
                    this._explodeOnDeathBoost = new global::lanvetor.evtedor.defData.ExplodeOnDeathSkillDef(global::haxe.lang.Runtime.getField(value, "explodeOnDeathBoost", ((int) (1938023119) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "rangeBuildingBoost")) {
                    this._rangeBuildingBoost = new global::lanvetor.evtedor.defData.RangeBuildingBoostSkillDef(global::haxe.lang.Runtime.getField(value, "rangeBuildingBoost", ((int) (1528064018) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "resGenIncrease")) {
                    // resGenIncrease is parsed with RewardIncreaseSkillDef, the same type as
                    // rewardIncrease and safeboxIncrease. The three can be told apart only by
                    // which property holds them.
                    this._resGenIncrease = new global::lanvetor.evtedor.defData.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "resGenIncrease", ((int) (664142578) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "rewardIncrease")) {
                    this._rewardIncrease = new global::lanvetor.evtedor.defData.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "rewardIncrease", ((int) (1266981457) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "safeboxIncrease")) {
                    this._safeboxIncrease = new global::lanvetor.evtedor.defData.RewardIncreaseSkillDef(global::haxe.lang.Runtime.getField(value, "safeboxIncrease", ((int) (741397696) ), true));
                }
                
                if (global::haxe.root.Reflect.hasField(value, "unitBoost")) {
                    this._unitBoost = new global::lanvetor.evtedor.defData.UnitBoostSkillDef(global::haxe.lang.Runtime.getField(value, "unitBoost", ((int) (903556607) ), true));
                }
                
            }
        }
        
        
        /// <summary>
        /// Null unless the source had an abilAddBoost key.
        /// </summary>
        protected global::lanvetor.evtedor.defData.AbilAddSkillDef _abilAddBoost = default(global::lanvetor.evtedor.defData.AbilAddSkillDef);
        
        public global::lanvetor.evtedor.defData.AbilAddSkillDef abilAddBoost {
            get {
                unchecked {
                    return this._get_abilAddBoost();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.AbilMultSkillDef _abilMultBoost = default(global::lanvetor.evtedor.defData.AbilMultSkillDef);
        
        public global::lanvetor.evtedor.defData.AbilMultSkillDef abilMultBoost {
            get {
                unchecked {
                    return this._get_abilMultBoost();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.ExplodeOnDeathSkillDef _explodeOnDeathBoost = default(global::lanvetor.evtedor.defData.ExplodeOnDeathSkillDef);
        
        public global::lanvetor.evtedor.defData.ExplodeOnDeathSkillDef explodeOnDeathBoost {
            get {
                unchecked {
                    return this._get_explodeOnDeathBoost();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.RangeBuildingBoostSkillDef _rangeBuildingBoost = default(global::lanvetor.evtedor.defData.RangeBuildingBoostSkillDef);
        
        public global::lanvetor.evtedor.defData.RangeBuildingBoostSkillDef rangeBuildingBoost {
            get {
                unchecked {
                    return this._get_rangeBuildingBoost();
                }
            }
            
        }
        
        
        /// <summary>
        /// Shares its type with _rewardIncrease and _safeboxIncrease, so the value alone does not
        /// show which effect it came from.
        /// </summary>
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _resGenIncrease = default(global::lanvetor.evtedor.defData.RewardIncreaseSkillDef);
        
        public global::lanvetor.evtedor.defData.RewardIncreaseSkillDef resGenIncrease {
            get {
                unchecked {
                    return this._get_resGenIncrease();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _rewardIncrease = default(global::lanvetor.evtedor.defData.RewardIncreaseSkillDef);
        
        public global::lanvetor.evtedor.defData.RewardIncreaseSkillDef rewardIncrease {
            get {
                unchecked {
                    return this._get_rewardIncrease();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _safeboxIncrease = default(global::lanvetor.evtedor.defData.RewardIncreaseSkillDef);
        
        public global::lanvetor.evtedor.defData.RewardIncreaseSkillDef safeboxIncrease {
            get {
                unchecked {
                    return this._get_safeboxIncrease();
                }
            }
            
        }
        
        
        /// <summary>
        /// Null unless the source had a unitBoost key.
        /// </summary>
        protected global::lanvetor.evtedor.defData.UnitBoostSkillDef _unitBoost = default(global::lanvetor.evtedor.defData.UnitBoostSkillDef);
        
        public global::lanvetor.evtedor.defData.UnitBoostSkillDef unitBoost {
            get {
                unchecked {
                    return this._get_unitBoost();
                }
            }
            
        }
        
        /// <summary>
        /// Returns the slot as stored, including null when the key was missing.
        /// </summary>
        protected global::lanvetor.evtedor.defData.AbilAddSkillDef _get_abilAddBoost() {
            unchecked {
                return this._abilAddBoost;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.AbilMultSkillDef _get_abilMultBoost() {
            unchecked {
                return this._abilMultBoost;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.ExplodeOnDeathSkillDef _get_explodeOnDeathBoost() {
            unchecked {
                return this._explodeOnDeathBoost;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RangeBuildingBoostSkillDef _get_rangeBuildingBoost() {
            unchecked {
                return this._rangeBuildingBoost;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_resGenIncrease() {
            unchecked {
                return this._resGenIncrease;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_rewardIncrease() {
            unchecked {
                return this._rewardIncrease;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RewardIncreaseSkillDef _get_safeboxIncrease() {
            unchecked {
                return this._safeboxIncrease;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.UnitBoostSkillDef _get_unitBoost() {
            unchecked {
                return this._unitBoost;
            }
        }
        
        
    }
}
