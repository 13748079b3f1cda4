/*
 * Reads a hero definition on top of the unit data read by UnitDefBase. The required parts are base
 * stats as a nested HeroDef_baseStats, plus rarity, skill id and tooltip text as strings. The two
 * optional parts are a RestrictionsDef and a squad speed percent. Required parts are read without
 * checks, while optional ones are read only when Reflect.hasField reports the key and stay null
 * otherwise. Everything is read once in the constructor and exposed through read-only properties
 * backed by protected _get_ methods.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroDef : global::lanvetor.evtedor.defData.UnitDefBase
    {
        public HeroDef(object value) : base(((object) (value) )) {
            unchecked {
                // baseStats is required. Its object is passed to HeroDef_baseStats, which reads
                // damage and health from it.
                this._baseStats = new global::lanvetor.evtedor.defData.HeroDef_baseStats(((object) (global::haxe.lang.Runtime.getField(value, "baseStats", ((int) (334504014) ), true)) ));
                this._rarity = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rarity", ((int) (976735275) ), true));
                // restriction is optional. When the key is absent _restriction stays null, so
                // callers must null-check restriction before using it.
                if (global::haxe.root.Reflect.hasField(value, "restriction")) {
                    this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", ((int) (996864012) ), true));
                }
                
                // skillId is held only as a string. Nothing here resolves it to a skill
                // definition.
                this._skillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "skillId", ((int) (857480140) ), true));
                // squadSpeedPercent is kept as a double, not truncated like the int stats, so 12.5
                // stays 12.5. A missing key gives null rather than 0, which keeps "no entry"
                // distinct from an explicit 0.
                if (global::haxe.root.Reflect.hasField(value, "squadSpeedPercent")) {
                    this._squadSpeedPercent = ((global::System.Nullable<double>) (((object) (global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "squadSpeedPercent", ((int) (1082569688) ), true))) )) );
                }
                
                this._tooltipText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "tooltipText", ((int) (1693311824) ), true));
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroDef_baseStats _baseStats = default(global::lanvetor.evtedor.defData.HeroDef_baseStats);
        
        public global::lanvetor.evtedor.defData.HeroDef_baseStats baseStats {
            get {
                unchecked {
                    return this._get_baseStats();
                }
            }
            
        }
        
        protected global::lanvetor.evtedor.defData.HeroDef_baseStats _get_baseStats() {
            unchecked {
                return this._baseStats;
            }
        }
        
        
        protected string _rarity = default(string);
        
        public string rarity {
            get {
                unchecked {
                    return this._get_rarity();
                }
            }
            
        }
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _restriction = default(global::lanvetor.evtedor.defData.RestrictionsDef);
        
        public global::lanvetor.evtedor.defData.RestrictionsDef restriction {
            get {
                unchecked {
                    return this._get_restriction();
                }
            }
            
        }
        
        
        protected string _skillId = default(string);
        
        public string skillId {
            get {
                unchecked {
                    return this._get_skillId();
                }
            }
            
        }
        
        
        /// <summary>
        /// Null when squadSpeedPercent was absent from the source.
        /// </summary>
        protected global::System.Nullable<double> _squadSpeedPercent = default(global::System.Nullable<double>);
        
        public global::System.Nullable<double> squadSpeedPercent {
            get {
                unchecked {
                    return this._get_squadSpeedPercent();
                }
            }
            
        }
        
        
        protected string _tooltipText = default(string);
        
        public string tooltipText {
            get {
                unchecked {
                    return this._get_tooltipText();
                }
            }
            
        }
        
        protected string _get_rarity() {
            unchecked {
                return this._rarity;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction() {
            unchecked {
                return this._restriction;
            }
        }
        
        
        protected string _get_skillId() {
            unchecked {
                return this._skillId;
            }
        }
        
        
        protected global::System.Nullable<double> _get_squadSpeedPercent() {
            unchecked {
                return this._squadSpeedPercent;
            }
        }
        
        
        protected string _get_tooltipText() {
            unchecked {
                return this._tooltipText;
            }
        }
        
        
    }
}
