/*
 * Reads a headquarters level, adding to the ResourceStorageLevelDef data a map from string keys to
 * integer counts taken from the mapItemsAmount object. The constructor copies every field of that
 * object into a new Dictionary and converts each value with toInt. The property hands out that
 * same dictionary, so any change made through it is seen by every reader.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeadquartersLevelDef : global::lanvetor.evtedor.defData.ResourceStorageLevelDef
    {
        public HeadquartersLevelDef(object value) : base(((object) (value) )) {
            unchecked {
                Dictionary<string,int> _g = new Dictionary<string,int>();
                {
                    object o = global::haxe.lang.Runtime.getField(value, "mapItemsAmount", ((int) (1109118140) ), true);
                    int i = 0;
                    // Reflect.fields lists the object's field names, and each name becomes a key.
                    // For example, {a: 2, b: 5} gives a→2 and b→5.
                    global::haxe.root.Array fs = global::haxe.root.Reflect.fields(o);
                    while ((i < fs.length)) {
                        string f = global::haxe.lang.Runtime.toString(fs.__get(i));
                        i++;
                        {
                            // Dictionary.Add throws ArgumentException if the same key comes up
                            // twice.
                            _g.Add(f, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(o, f)));
                        }
                        
                    }
                    
                }
                
                this._mapItemsAmount = _g;
            }
        }
        
        
        protected Dictionary<string,int> _mapItemsAmount = default(Dictionary<string,int>);
        
        public Dictionary<string,int> mapItemsAmount {
            get {
                unchecked {
                    return this._get_mapItemsAmount();
                }
            }
            
        }
        
        protected Dictionary<string,int> _get_mapItemsAmount() {
            unchecked {
                return this._mapItemsAmount;
            }
        }
        
        
    }
}
