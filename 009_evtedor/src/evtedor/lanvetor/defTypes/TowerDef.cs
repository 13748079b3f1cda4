/*
 * Extends the map item definition with tower combat settings: six required integers and three
 * optional targeting integers. They are read after the MapItemDef base constructor has run on the
 * same source object. Required values are truncated from doubles to int. Optional ones become
 * Nullable<int> and stay null when their field is absent. The class also overrides level parsing
 * so that each level is a TowerLevelDef built through ChildClassFactory. Subclasses such as
 * TeslaTowerDef override that again while still inheriting all the field reading here.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class TowerDef : global::lanvetor.evtedor.defData.MapItemDef {
        /// <summary>
        /// The base constructor runs before this body. If it calls a virtual method such as
        /// _init_levels, the override runs while these fields are still 0 or null.
        /// </summary>
        public     TowerDef(object value) : base(value) {
            {
                // getField_f yields a double, and the (int) cast truncates toward zero: 1500.9
                // becomes 1500 and -0.5 becomes 0.
                this._attackTime = ((int) (haxe.lang.Runtime.getField_f(value, "attackTime", 119764981, true)) );
            }
            {
                this._damageRange = ((int) (haxe.lang.Runtime.getField_f(value, "damageRange", 1148949198, true)) );
            }
            {
                this._maxRange = ((int) (haxe.lang.Runtime.getField_f(value, "maxRange", 238876793, true)) );
            }
            {
                this._minRange = ((int) (haxe.lang.Runtime.getField_f(value, "minRange", 1532433099, true)) );
            }
            {
                this._projectileSpeed = ((int) (haxe.lang.Runtime.getField_f(value, "projectileSpeed", 407925982, true)) );
            }
            {
                this._shotDelay = ((int) (haxe.lang.Runtime.getField_f(value, "shotDelay", 1383671849, true)) );
            }
            // targetSearchPeriod is optional. When it is missing the field stays null; when
            // present it goes through Runtime.toInt rather than a cast from a double.
            if (global::haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
                this._targetSearchPeriod = ((global::System.Nullable<int>) (((int) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetSearchPeriod", 1768449914, true)) )) ) );
            }
            // The same optional rule applies: an absent targetThreshold is null, which is distinct
            // from an explicit 0.
            if (global::haxe.root.Reflect.hasField(value, "targetThreshold")) {
                this._targetThreshold = ((global::System.Nullable<int>) (((int) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetThreshold", 425934362, true)) )) ) );
            }
            if (global::haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
                this._targetUpdatePeriod = ((global::System.Nullable<int>) (((int) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "targetUpdatePeriod", 82214107, true)) )) ) );
            }
        }
        /// <summary>
        /// For these three nullable properties, null means the source had no such field.
        /// </summary>
        public     global::System.Nullable<int> targetUpdatePeriod { get { return this._get_targetUpdatePeriod(); } }
        public     global::System.Nullable<int> targetThreshold { get { return this._get_targetThreshold(); } }
        public     global::System.Nullable<int> targetSearchPeriod { get { return this._get_targetSearchPeriod(); } }
        public     int shotDelay { get { return this._get_shotDelay(); } }
        public     int projectileSpeed { get { return this._get_projectileSpeed(); } }
        public     int minRange { get { return this._get_minRange(); } }
        public     int maxRange { get { return this._get_maxRange(); } }
        public     int damageRange { get { return this._get_damageRange(); } }
        public     int attackTime { get { return this._get_attackTime(); } }
        protected  int _attackTime;
        protected  int _damageRange;
        protected  int _maxRange;
        protected  int _minRange;
        protected  int _projectileSpeed;
        protected  int _shotDelay;
        protected  global::System.Nullable<int> _targetSearchPeriod;
        protected  global::System.Nullable<int> _targetThreshold;
        protected  global::System.Nullable<int> _targetUpdatePeriod;
        protected  int _get_attackTime(){
            return this._attackTime;
        }
        
        
        protected  int _get_damageRange(){
            return this._damageRange;
        }
        
        
        /// <summary>
        /// Receives the raw level array, cast straight to a haxe Array. Each element is created by
        /// ChildClassFactory from the TowerLevelDef type name and then cast, so a result that is
        /// not a TowerLevelDef throws InvalidCastException. The TowerLevelDef[] is returned as
        /// MapItemLevelDef[] through array covariance, so storing a non-tower level into it later
        /// throws ArrayTypeMismatchException.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels (  object value ) {
            global::lanvetor.evtedor.defData.TowerLevelDef[] _levels = default(global::lanvetor.evtedor.defData.TowerLevelDef[]);
            global::haxe.root.Array _g = ((global::haxe.root.Array) (value) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TowerLevelDef[] _g2 = new global::lanvetor.evtedor.defData.TowerLevelDef[_g1];
            // Writes go from the last slot down so source order is kept. An empty level array
            // gives an empty result.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = ((global::lanvetor.evtedor.defData.TowerLevelDef) (global::lanvetor.ChildClassFactory.create<object> ( "lanvetor.evtedor.defData.TowerLevelDef", _g.__get(((int) (_g1 - 1) )) )) );
                _g1--;
            }
            _levels = _g2;
            return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (_levels) );
        }
        
        
        protected  int _get_maxRange(){
            return this._maxRange;
        }
        
        
        protected  int _get_minRange(){
            return this._minRange;
        }
        
        
        protected  int _get_projectileSpeed(){
            return this._projectileSpeed;
        }
        
        
        protected  int _get_shotDelay(){
            return this._shotDelay;
        }
        
        
        protected  global::System.Nullable<int> _get_targetSearchPeriod(){
            return this._targetSearchPeriod;
        }
        
        
        protected  global::System.Nullable<int> _get_targetThreshold(){
            return this._targetThreshold;
        }
        
        
        protected  global::System.Nullable<int> _get_targetUpdatePeriod(){
            return this._targetUpdatePeriod;
        }
        
        
    }

}
