/*
 * Reads one league reward, which may carry a chestId, an integer real, both, or neither. Each is
 * set only when the source has that field.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TournamentLeagueRewardDef   {
        public     TournamentLeagueRewardDef(object value){
            if (global::haxe.root.Reflect.hasField(value, "chestId")) {
                this._chestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chestId", 499046652, true));
            }
            // When real is absent the property is null, not 0, so a missing value and an explicit
            // 0 stay distinguishable. Reading .Value on the null case throws
            // InvalidOperationException.
            if (global::haxe.root.Reflect.hasField(value, "real")) {
                this._real = ((global::System.Nullable<int>) (((int) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "real", 1269255006, true)) )) ) );
            }
        }
        public     global::System.Nullable<int> real { get { return this._get_real(); } }
        public     string chestId { get { return this._get_chestId(); } }
        protected  string _chestId;
        protected  global::System.Nullable<int> _real;
        protected  string _get_chestId(){
            return this._chestId;
        }
        
        
        protected  global::System.Nullable<int> _get_real(){
            return this._real;
        }
        
        
    }

}
