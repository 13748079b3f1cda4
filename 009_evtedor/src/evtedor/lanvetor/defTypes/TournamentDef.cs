/*
 * Reads a tournament configuration: a promotion percentage, an ordered array of leagues, a minimum
 * player level and a nested reward-settings object. Each field is read without a hasField check.
 * The nested parts are built at once by passing their raw sub-objects to the TournamentLeagueDef
 * and TournamentDef_rewardSettings constructors, so the whole tree exists once this constructor
 * returns.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TournamentDef   {
        public     TournamentDef(object value){
            // The percentage is kept as a double, so a value such as 12.5 is preserved. No range
            // check is applied.
            this._leaguePromoteMaxPositionPercent = ((double) (haxe.lang.Runtime.getField_f(value, "leaguePromoteMaxPositionPercent", 1589326665, true)) );
            global::lanvetor.evtedor.defData.TournamentLeagueDef[] _leagues1 = default(global::lanvetor.evtedor.defData.TournamentLeagueDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "leagues", 191228388, true)) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TournamentLeagueDef[] _g2 = new global::lanvetor.evtedor.defData.TournamentLeagueDef[_g1];
            // Filling backwards keeps league order: source index i lands at result index i. With
            // three leagues the writes go to 2, 1, then 0.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.TournamentLeagueDef(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _leagues1 = _g2;
            this._leagues = _leagues1;
            // The value is truncated to int, so 10.7 becomes 10.
            this._minPlayerLevel = ((int) (haxe.lang.Runtime.getField_f(value, "minPlayerLevel", 494233073, true)) );
            // rewardSettings is passed on as a raw object, and the nested constructor reads
            // backupChestId and maxPositionPercents from it.
            this._rewardSettings = new global::lanvetor.evtedor.defData.TournamentDef_rewardSettings(haxe.lang.Runtime.getField(value, "rewardSettings", 113826674, true));
        }
        public     global::lanvetor.evtedor.defData.TournamentDef_rewardSettings rewardSettings { get { return this._get_rewardSettings(); } }
        public     int minPlayerLevel { get { return this._get_minPlayerLevel(); } }
        public     global::lanvetor.evtedor.defData.TournamentLeagueDef[] leagues { get { return this._get_leagues(); } }
        public     double leaguePromoteMaxPositionPercent { get { return this._get_leaguePromoteMaxPositionPercent(); } }
        protected  double _leaguePromoteMaxPositionPercent;
        protected  global::lanvetor.evtedor.defData.TournamentLeagueDef[] _leagues;
        protected  int _minPlayerLevel;
        protected  global::lanvetor.evtedor.defData.TournamentDef_rewardSettings _rewardSettings;
        protected  double _get_leaguePromoteMaxPositionPercent(){
            return this._leaguePromoteMaxPositionPercent;
        }
        
        
        protected  global::lanvetor.evtedor.defData.TournamentLeagueDef[] _get_leagues(){
            return this._leagues;
        }
        
        
        protected  int _get_minPlayerLevel(){
            return this._minPlayerLevel;
        }
        
        
        protected  global::lanvetor.evtedor.defData.TournamentDef_rewardSettings _get_rewardSettings(){
            return this._rewardSettings;
        }
        
        
    }

}
