/*
 * Reads the global settings for hero parts: a consumable id, how many parts make one consumable,
 * the experience given per sacrificed part, a table of min/max ranges for duplicate heroes, and a
 * list of required part counts. The constructor reads the fields in a fixed order and builds
 * nested elements as it goes. Each array is walked from the last index down to 0, so result
 * indices match source indices. Arrays are stored and returned as the same instances, so edits
 * made through a property change the stored data.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroPartSettingDef
    {
        public HeroPartSettingDef(object value) {
            unchecked {
                this._consumableId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "consumableId", ((int) (103682910) ), true));
                // duplicateHeroParts is required and must be a haxe Array. Each element becomes a
                // HeroPartSettingDef_duplicateHeroParts_element with its own min and max, and an
                // empty array gives an empty result.
                global::haxe.root.Array _g = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "duplicateHeroParts", ((int) (560419771) ), true)) );
                int l = _g.length;
                global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] r = new global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[l];
                while ((( l--) > 0)) {
                    r[l] = new global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element(_g.__get(l)) ;
                }
                
                this._duplicateHeroParts = r;
                // Both counts are truncated from double to int. Zero and negative values are
                // accepted without a check.
                this._numPartsForConsumable = ((int) (global::haxe.lang.Runtime.getField_f(value, "numPartsForConsumable", ((int) (531106738) ), true) )) ;
                this._partSacrificeExp = ((int) (global::haxe.lang.Runtime.getField_f(value, "partSacrificeExp", ((int) (483365375) ), true) )) ;
                // requiredParts becomes a plain int array, with each entry passed through toInt.
                // For example, source [10, 20, 50] gives {10, 20, 50} at the same indices.
                global::haxe.root.Array _g1 = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "requiredParts", ((int) (1981421377) ), true)) );
                int l1 = _g1.length;
                int[] r1 = new int[l1];
                // l1-- compares the old count and then indexes with the decremented one. With
                // length 3 the writes happen at 2, 1, then 0, and the loop stops.
                while ((( l1--) > 0)) {
                    r1[l1] = global::haxe.lang.Runtime.toInt(_g1.__get(l1));
                }
                
                this._requiredParts = r1;
            }
        }
        
        
        protected string _consumableId = default(string);
        
        public string consumableId {
            get {
                unchecked {
                    return this._get_consumableId();
                }
            }
            
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] _duplicateHeroParts = default(global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[]);
        
        public global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] duplicateHeroParts {
            get {
                unchecked {
                    return this._get_duplicateHeroParts();
                }
            }
            
        }
        
        
        protected int _numPartsForConsumable = default(int);
        
        public int numPartsForConsumable {
            get {
                unchecked {
                    return this._get_numPartsForConsumable();
                }
            }
            
        }
        
        
        protected int _partSacrificeExp = default(int);
        
        public int partSacrificeExp {
            get {
                unchecked {
                    return this._get_partSacrificeExp();
                }
            }
            
        }
        
        
        /// <summary>
        /// The property returns this same array instance, so a caller that writes into it changes
        /// this definition.
        /// </summary>
        protected int[] _requiredParts = default(int[]);
        
        public int[] requiredParts {
            get {
                unchecked {
                    return this._get_requiredParts();
                }
            }
            
        }
        
        protected string _get_consumableId() {
            unchecked {
                return this._consumableId;
            }
        }
        
        
        protected global::lanvetor.evtedor.defData.HeroPartSettingDef_duplicateHeroParts_element[] _get_duplicateHeroParts() {
            unchecked {
                return this._duplicateHeroParts;
            }
        }
        
        
        protected int _get_numPartsForConsumable() {
            unchecked {
                return this._numPartsForConsumable;
            }
        }
        
        
        protected int _get_partSacrificeExp() {
            unchecked {
                return this._partSacrificeExp;
            }
        }
        
        
        protected int[] _get_requiredParts() {
            unchecked {
                return this._requiredParts;
            }
        }
        
        
    }
}
