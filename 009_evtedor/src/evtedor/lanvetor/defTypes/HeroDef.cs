/*
 * Reads a hero definition on top of UnitDefBase, whose constructor reads the same value first.
 * Base stats, rarity, skill id and tooltip text are always read. Restriction and squadSpeedPercent
 * are read only when their keys exist and otherwise stay null. Nested objects go to their own
 * definition classes, which read their fields from the sub-object.
 */
using haxe.lang;

using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeroDef : evtedor.lanvetor.defTypes.UnitDefBase{
        public HeroDef(object value) : base(value){
            // baseStats is built from whatever getField returns, with no presence check before it.
            this._baseStats = new evtedor.lanvetor.defTypes.HeroDef_baseStats(global::haxe.lang.Runtime.getField(value, "baseStats", 334504014, true));
            this._rarity = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "rarity", 976735275, true));
            // restriction stays null when the key is missing, so readers of the restriction
            // property must handle null.
            if (global::haxe.root.Reflect.hasField(value, "restriction")) {
                this._restriction = new evtedor.lanvetor.defTypes.RestrictionsDef(global::haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
            }
            
            this._skillId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "skillId", 857480140, true));
            if (global::haxe.root.Reflect.hasField(value, "squadSpeedPercent")) {
                this._squadSpeedPercent = ((global::System.Nullable<double>)(global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "squadSpeedPercent", 1082569688, true))));
            }
            
            this._tooltipText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "tooltipText", 1693311824, true));
        }
        
        protected evtedor.lanvetor.defTypes.HeroDef_baseStats _baseStats;
        
        protected string _rarity;
        
        protected evtedor.lanvetor.defTypes.RestrictionsDef _restriction;
        
        protected string _skillId;
        
        protected global::System.Nullable<double> _squadSpeedPercent;
        
        protected string _tooltipText;
        
        public evtedor.lanvetor.defTypes.HeroDef_baseStats baseStats{
            get{
                return this._get_baseStats();
            }
            
        }
        
        
        public string rarity{
            get{
                return this._get_rarity();
            }
            
        }
        
        
        public evtedor.lanvetor.defTypes.RestrictionsDef restriction{
            get{
                return this._get_restriction();
            }
            
        }
        
        
        public string skillId{
            get{
                return this._get_skillId();
            }
            
        }
        
        
        /// <summary>
        /// Null when the source had no squadSpeedPercent key. Lifted arithmetic on null yields
        /// null, so use HasValue or GetValueOrDefault before computing with it.
        /// </summary>
        public global::System.Nullable<double> squadSpeedPercent{
            get{
                return this._get_squadSpeedPercent();
            }
            
        }
        
        
        public string tooltipText{
            get{
                return this._get_tooltipText();
            }
            
        }
        
        
        protected evtedor.lanvetor.defTypes.HeroDef_baseStats _get_baseStats(){
            return this._baseStats;
        }
        
        
        protected string _get_rarity(){
            return this._rarity;
        }
        
        
        protected evtedor.lanvetor.defTypes.RestrictionsDef _get_restriction(){
            return this._restriction;
        }
        
        
        protected string _get_skillId(){
            return this._skillId;
        }
        
        
        protected global::System.Nullable<double> _get_squadSpeedPercent(){
            return this._squadSpeedPercent;
        }
        
        
        protected string _get_tooltipText(){
            return this._tooltipText;
        }
        
    }
}
