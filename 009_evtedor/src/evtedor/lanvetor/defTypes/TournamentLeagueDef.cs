using haxe.lang;
using System;

namespace evtedor.lanvetor.defTypes
{
    /// <summary>
    /// One tournament league: a name and an ordered list of rewards.
    /// </summary>
    public class TournamentLeagueDef   {
        public     TournamentLeagueDef(object value){
            // A missing name is read through toString rather than raising an error.
            this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
            global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[] _rewards1 = default(global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[]);
            // Required. An empty array gives a league with no rewards, and each reward keeps its
            // source index.
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "rewards", 733865508, true)) );
            int _g1 = _g.length;
            global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[] _g2 = new global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _rewards1 = _g2;
            this._rewards = _rewards1;
        }
        public     global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[] rewards { get { return this._get_rewards(); } }
        public     string name { get { return this._get_name(); } }
        protected  string _name;
        protected  global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[] _rewards;
        protected  string _get_name(){
            return this._name;
        }
        
        
        protected  global::evtedor.lanvetor.defTypes.TournamentLeagueRewardDef[] _get_rewards(){
            return this._rewards;
        }
        
        
    }

}
