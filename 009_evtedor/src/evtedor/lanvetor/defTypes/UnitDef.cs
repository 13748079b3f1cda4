/*
 * Builds a unit definition on top of UnitDefBase. It adds an optional hidden flag, a required
 * ordered array of UnitLevelDef levels, a required requiredSpace integer and an optional
 * RestrictionsDef. The base constructor reads the same source object first. The nested levels and
 * restrictions are then built at once from their raw sub-objects.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class UnitDef : global::lanvetor.evtedor.defData.UnitDefBase {
        public     UnitDef(object value) : base(value) {
            // hidden is Nullable<bool>, so without the field it stays null rather than false.
            if (global::haxe.root.Reflect.hasField(value, "hidden")) {
                this._hidden = ((global::System.Nullable<bool>) (((bool) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "hidden", 1284898666, true)) )) ) );
            }
            global::lanvetor.evtedor.defData.UnitLevelDef[] _levels1 = default(global::lanvetor.evtedor.defData.UnitLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "levels", 609205871, true)) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.UnitLevelDef[] _g2 = new global::lanvetor.evtedor.defData.UnitLevelDef[_g1];
            // The loop fills from the last index to the first so that levels keep source order;
            // with three levels the writes go to 2, 1, 0. An empty levels array gives an empty
            // result, not null.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.UnitLevelDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _levels1 = _g2;
            this._levels = _levels1;
            {
                // The value is truncated to int, so 2.5 becomes 2.
                this._requiredSpace = ((int) (haxe.lang.Runtime.getField_f(value, "requiredSpace", 975901415, true)) );
            }
            // Without a restriction field, _restriction stays null and no RestrictionsDef is
            // built.
            if (global::haxe.root.Reflect.hasField(value, "restriction")) {
                this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
            }
        }
        public     global::lanvetor.evtedor.defData.RestrictionsDef restriction { get { return this._get_restriction(); } }
        public     int requiredSpace { get { return this._get_requiredSpace(); } }
        public     global::lanvetor.evtedor.defData.UnitLevelDef[] levels { get { return this._get_levels(); } }
        public     global::System.Nullable<bool> hidden { get { return this._get_hidden(); } }
        protected  global::System.Nullable<bool> _hidden;
        protected  global::lanvetor.evtedor.defData.UnitLevelDef[] _levels;
        protected  int _requiredSpace;
        protected  global::lanvetor.evtedor.defData.RestrictionsDef _restriction;
        protected  global::System.Nullable<bool> _get_hidden(){
            return this._hidden;
        }
        
        
        protected  global::lanvetor.evtedor.defData.UnitLevelDef[] _get_levels(){
            return this._levels;
        }
        
        
        protected  int _get_requiredSpace(){
            return this._requiredSpace;
        }
        
        
        protected  global::lanvetor.evtedor.defData.RestrictionsDef _get_restriction(){
            return this._restriction;
        }
        
        
    }

}
