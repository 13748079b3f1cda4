/*
 * Holds a tournament's reward settings: one chest id string and an array of position percentages.
 * Both are read from the source object without a presence check.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TournamentDef_rewardSettings   {
        public     TournamentDef_rewardSettings(object value){
            this._backupChestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "backupChestId", 735253722, true));
            double[] _maxPositionPercents1 = default(double[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "maxPositionPercents", 853139099, true)) );
            int _g1 = _g.length;
            double[] _g2 = new double[_g1];
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = haxe.lang.Runtime.toDouble(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _maxPositionPercents1 = _g2;
            this._maxPositionPercents = _maxPositionPercents1;
        }
        /// <summary>
        /// The property returns the stored array itself, so writes by a caller change this
        /// definition.
        /// </summary>
        public     double[] maxPositionPercents { get { return this._get_maxPositionPercents(); } }
        public     string backupChestId { get { return this._get_backupChestId(); } }
        protected  string _backupChestId;
        protected  double[] _maxPositionPercents;
        protected  string _get_backupChestId(){
            return this._backupChestId;
        }
        
        
        protected  double[] _get_maxPositionPercents(){
            return this._maxPositionPercents;
        }
        
        
    }

}
