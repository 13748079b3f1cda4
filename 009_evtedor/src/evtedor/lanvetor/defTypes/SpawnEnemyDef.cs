/*
 * Reads an enemy-spawn configuration from a loosely typed object in one pass. It takes two integer
 * arrays, two arrays of nested LevelSpawnOffset and LevelSpawnRatio definitions, and four scalars.
 * None of the eight fields is guarded by hasField, unlike the optional fields elsewhere in these
 * definitions. Each array is copied element by element into a fixed-length C# array that keeps the
 * source order. The properties return those stored arrays directly, so a caller writing into one
 * changes the definition for everyone holding it.
 */
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{
    public class SpawnEnemyDef   {
        public     SpawnEnemyDef(object value){
            int[] _enemiesLimit1 = default(int[]);
            // The field is cast straight to a haxe Array. A value of another type makes the cast
            // throw, and a null value makes the length read throw.
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "enemiesLimit", 1596263605, true)) );
            int _g1 = _g.length;
            int[] _g2 = new int[_g1];
            // This loop counts down from the length to 1 and writes index count-1 each time, so
            // position i of the result holds element i of the source. For length 3 it writes 2, 1,
            // 0 and stops when the counter hits 0. An empty source gives an empty array.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = ((int) (haxe.lang.Runtime.toInt(_g.__get(((int) (_g1 - 1) )))) );
                _g1--;
            }
            _enemiesLimit1 = _g2;
            this._enemiesLimit = _enemiesLimit1;
            int[] _enemiesLimitInSession1 = default(int[]);
            global::haxe.root.Array _g3 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "enemiesLimitInSession", 569208444, true)) );
            int _g5 = _g3.length;
            int[] _g6 = new int[_g5];
            while (_g5 > 0) {
                _g6[((int) (_g5 - 1) )] = ((int) (haxe.lang.Runtime.toInt(_g3.__get(((int) (_g5 - 1) )))) );
                _g5--;
            }
            _enemiesLimitInSession1 = _g6;
            this._enemiesLimitInSession = _enemiesLimitInSession1;
            // getField_f returns a double, and the (int) cast truncates toward zero, so 12.9 in
            // the data becomes 12 and -1.5 becomes -1.
            this._levelToRealSpawn = ((int) (haxe.lang.Runtime.getField_f(value, "levelToRealSpawn", 493906398, true)) );
            global::lanvetor.evtedor.defData.LevelSpawnOffset[] _matchmakingSettings1 = default(global::lanvetor.evtedor.defData.LevelSpawnOffset[]);
            global::haxe.root.Array _g7 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "matchmakingSettings", 248245939, true)) );
            int _g8 = _g7.length;
            global::lanvetor.evtedor.defData.LevelSpawnOffset[] _g9 = new global::lanvetor.evtedor.defData.LevelSpawnOffset[_g8];
            while (_g8 > 0) {
                // Each element is handed unchanged to the LevelSpawnOffset constructor, which
                // reads its own fields. The backward fill keeps source order here as well.
                _g9[((int) (_g8 - 1) )] = new global::lanvetor.evtedor.defData.LevelSpawnOffset(_g7.__get(((int) (_g8 - 1) )));
                _g8--;
            }
            _matchmakingSettings1 = _g9;
            this._matchmakingSettings = _matchmakingSettings1;
            this._maximumNpcRating = ((int) (haxe.lang.Runtime.getField_f(value, "maximumNpcRating", 880071902, true)) );
            // secondsToSpawn keeps the double, so fractional seconds such as 2.5 survive, unlike
            // the truncated int fields around it.
            this._secondsToSpawn = ((double) (haxe.lang.Runtime.getField_f(value, "secondsToSpawn", 427276801, true)) );
            global::lanvetor.evtedor.defData.LevelSpawnRatio[] _spawnPerLevel1 = default(global::lanvetor.evtedor.defData.LevelSpawnRatio[]);
            global::haxe.root.Array _g10 = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "spawnPerLevel", 1439890626, true)) );
            int _g11 = _g10.length;
            global::lanvetor.evtedor.defData.LevelSpawnRatio[] _g12 = new global::lanvetor.evtedor.defData.LevelSpawnRatio[_g11];
            while (_g11 > 0) {
                _g12[((int) (_g11 - 1) )] = new global::lanvetor.evtedor.defData.LevelSpawnRatio(_g10.__get(((int) (_g11 - 1) )));
                _g11--;
            }
            _spawnPerLevel1 = _g12;
            this._spawnPerLevel = _spawnPerLevel1;
            this._spawnRnd = ((int) (haxe.lang.Runtime.getField_f(value, "spawnRnd", 2035175853, true)) );
        }
        public     int spawnRnd { get { return this._get_spawnRnd(); } }
        public     global::lanvetor.evtedor.defData.LevelSpawnRatio[] spawnPerLevel { get { return this._get_spawnPerLevel(); } }
        public     double secondsToSpawn { get { return this._get_secondsToSpawn(); } }
        public     int maximumNpcRating { get { return this._get_maximumNpcRating(); } }
        public     global::lanvetor.evtedor.defData.LevelSpawnOffset[] matchmakingSettings { get { return this._get_matchmakingSettings(); } }
        public     int levelToRealSpawn { get { return this._get_levelToRealSpawn(); } }
        public     int[] enemiesLimitInSession { get { return this._get_enemiesLimitInSession(); } }
        public     int[] enemiesLimit { get { return this._get_enemiesLimit(); } }
        /// <summary>
        /// The fields are protected so that subclasses can assign them. The public properties only
        /// read them, and the arrays are shared rather than copied.
        /// </summary>
        protected  int[] _enemiesLimit;
        protected  int[] _enemiesLimitInSession;
        protected  int _levelToRealSpawn;
        protected  global::lanvetor.evtedor.defData.LevelSpawnOffset[] _matchmakingSettings;
        protected  int _maximumNpcRating;
        protected  double _secondsToSpawn;
        protected  global::lanvetor.evtedor.defData.LevelSpawnRatio[] _spawnPerLevel;
        protected  int _spawnRnd;
        protected  int[] _get_enemiesLimit(){
            return this._enemiesLimit;
        }
        
        
        protected  int[] _get_enemiesLimitInSession(){
            return this._enemiesLimitInSession;
        }
        
        
        protected  int _get_levelToRealSpawn(){
            return this._levelToRealSpawn;
        }
        
        
        protected  global::lanvetor.evtedor.defData.LevelSpawnOffset[] _get_matchmakingSettings(){
            return this._matchmakingSettings;
        }
        
        
        protected  int _get_maximumNpcRating(){
            return this._maximumNpcRating;
        }
        
        
        protected  double _get_secondsToSpawn(){
            return this._secondsToSpawn;
        }
        
        
        protected  global::lanvetor.evtedor.defData.LevelSpawnRatio[] _get_spawnPerLevel(){
            return this._spawnPerLevel;
        }
        
        
        protected  int _get_spawnRnd(){
            return this._spawnRnd;
        }
        
        
    }

}
