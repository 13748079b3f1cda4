/*
 * Defines a helicopter platform that adds nothing to MapItemDef except giving its levels the type
 * HelicoptersPlatformLevelDef.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HelicoptersPlatformDef : global::lanvetor.evtedor.defData.MapItemDef
    {
        public HelicoptersPlatformDef(object value) : base(((object) (value) )) {
        }
        
        
        /// <summary>
        /// Builds one HelicoptersPlatformLevelDef per array element, filling from the last index
        /// down to 0 so that indices match the source. An empty array gives an empty result, and a
        /// non-Array value makes the cast throw.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
            unchecked {
                global::haxe.root.Array _this = ((global::haxe.root.Array) (value) );
                int l = _this.length;
                global::lanvetor.evtedor.defData.HelicoptersPlatformLevelDef[] r = new global::lanvetor.evtedor.defData.HelicoptersPlatformLevelDef[l];
                while ((( l--) > 0)) {
                    r[l] = new global::lanvetor.evtedor.defData.HelicoptersPlatformLevelDef(_this.__get(l)) ;
                }
                
                return r;
            }
        }
        
        
    }
}
