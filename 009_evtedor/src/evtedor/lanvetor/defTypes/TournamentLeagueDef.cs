/*
 * Describes one tournament league: a name and an ordered array of TournamentLeagueRewardDef
 * entries. Each entry is built from its raw sub-object as soon as the league is constructed.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TournamentLeagueDef   {
        public     TournamentLeagueDef(object value){
            // name is read without a hasField check, unlike the optional chestId and real in each
            // reward entry.
            this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[] _rewards1 = default(global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "rewards", 733865508, true)) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[] _g2 = new global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[_g1];
            // The loop counts down from the length, writing index count-1 each time. For three
            // rewards that is 2, 1, 0, which preserves source order.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.TournamentLeagueRewardDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _rewards1 = _g2;
            this._rewards = _rewards1;
        }
        public     global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[] rewards { get { return this._get_rewards(); } }
        public     string name { get { return this._get_name(); } }
        protected  string _name;
        protected  global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[] _rewards;
        protected  string _get_name(){
            return this._name;
        }
        
        
        protected  global::lanvetor.evtedor.defData.TournamentLeagueRewardDef[] _get_rewards(){
            return this._rewards;
        }
        
        
    }

}
