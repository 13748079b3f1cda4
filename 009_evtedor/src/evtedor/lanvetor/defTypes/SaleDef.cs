/*
 * Builds a sale definition from a loosely typed object read through the haxe runtime. The numbers
 * startTime and duration are always read. The chests and productValues maps are read only when the
 * source has them. Each map is walked field by field, and every entry is wrapped in its own
 * ChestSaleDef or ProductSaleDef, so the whole tree is built inside the constructor. Afterwards
 * the stored values are exposed through read-only properties that go through protected getters.
 */
using System.Collections.Generic;
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{

    public class SaleDef   {
        public     SaleDef(object value){
            // chests is optional. When the field is missing, _chests stays null rather than
            // becoming an empty dictionary, so callers must check for null before enumerating.
            if (global::haxe.root.Reflect.hasField(value, "chests")) {
                global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef> _chests1 = default(global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef>);
                object map = ( (object)(((object) (haxe.lang.Runtime.getField(value, "chests", 974865042, true)) )) );
                global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef> this3 = new global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef>();
                int _g1 = 0;
                // Reflect.fields lists the map object's field names, and each name becomes a
                // string key. The field's value is passed unchanged to ChestSaleDef, which reads
                // its own contents. An empty object yields an empty dictionary, not null.
                global::haxe.root.Array _g = global::haxe.root.Reflect.fields(map);
                while (_g1 < _g.length) {
                    string key = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                    ++_g1;
                    // Add is used rather than the indexer, so a repeated key would throw
                    // ArgumentException instead of overwriting the earlier entry.
                    this3.Add(key, new global::lanvetor.evtedor.defData.ChestSaleDef(global::haxe.root.Reflect.@field(map, key)));
                }
                _chests1 = this3;
                this._chests = _chests1;
            }
            // duration has no hasField check, unlike the two maps; getField_f hands it back as a
            // double, which is stored as is.
            this._duration = ((double) (haxe.lang.Runtime.getField_f(value, "duration", 344854356, true)) );
            // This follows the same rule as chests: an absent productValues leaves _productValues
            // null, while an empty one gives an empty dictionary.
            if (global::haxe.root.Reflect.hasField(value, "productValues")) {
                global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef> _productValues1 = default(global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef>);
                object map1 = ( (object)(((object) (haxe.lang.Runtime.getField(value, "productValues", 735671409, true)) )) );
                global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef> this4 = new global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef>();
                int _g11 = 0;
                global::haxe.root.Array _g2 = global::haxe.root.Reflect.fields(map1);
                while (_g11 < _g2.length) {
                    string key1 = global::haxe.lang.Runtime.toString(_g2.__get(_g11));
                    ++_g11;
                    this4.Add(key1, new global::lanvetor.evtedor.defData.ProductSaleDef(global::haxe.root.Reflect.@field(map1, key1)));
                }
                _productValues1 = this4;
                this._productValues = _productValues1;
            }
            this._startTime = ((double) (haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true)) );
        }
        public     double startTime { get { return this._get_startTime(); } }
        /// <summary>
        /// The property returns the stored dictionary itself, so any caller that adds or removes
        /// entries changes this definition for every holder.
        /// </summary>
        public     global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef> productValues { get { return this._get_productValues(); } }
        public     double duration { get { return this._get_duration(); } }
        public     global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef> chests { get { return this._get_chests(); } }
        protected  global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef> _chests;
        protected  double _duration;
        protected  global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef> _productValues;
        protected  double _startTime;
        protected  global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ChestSaleDef> _get_chests(){
            return this._chests;
        }
        
        
        protected  double _get_duration(){
            return this._duration;
        }
        
        
        protected  global::System.Collections.Generic.Dictionary<string,global::lanvetor.evtedor.defData.ProductSaleDef> _get_productValues(){
            return this._productValues;
        }
        
        
        protected  double _get_startTime(){
            return this._startTime;
        }
        
        
    }

}
