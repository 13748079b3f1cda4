/*
 * Reads a headquarters definition out of a dynamic object. The ResourceStorageDef base constructor
 * reads the same value first. This constructor then copies eight required integer settings into
 * fields, and copies three optional ones only when their keys exist. Each public property returns
 * its field through a protected getter, so values stay as constructed unless a subclass writes the
 * protected fields. The _init_levels override turns a raw array into HeadquartersLevelDef entries,
 * one per element and in the same order.
 */
using haxe.root;

namespace evtedor.lanvetor.defTypes{
    public class HeadquartersDef : evtedor.lanvetor.defTypes.ResourceStorageDef{
        /// <summary>
        /// base(value) runs before any assignment below, so code in the base class sees these
        /// fields at their defaults (0 for the ints, null for the nullable ones).
        /// </summary>
        public HeadquartersDef(object value) : base(value){
            // The eight integer settings are read without a presence check. Each one goes through
            // Runtime.toInt on whatever getField returns for its key.
            this._attackTime = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "attackTime", 119764981, true));
            this._damageRange = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "damageRange", 1148949198, true));
            this._gunHealth = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "gunHealth", 318966588, true));
            this._maxRange = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "maxRange", 238876793, true));
            this._minRange = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "minRange", 1532433099, true));
            this._projectileSpeed = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "projectileSpeed", 407925982, true));
            this._shotDelay = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "shotDelay", 1383671849, true));
            this._spread = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "spread", 1133691507, true));
            // Optional key. When it is absent the nullable field stays null instead of becoming a
            // number, so callers can tell "not set" apart from 0. For example, a value without
            // targetSearchPeriod leaves targetSearchPeriod.HasValue false.
            if (global::haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
                this._targetSearchPeriod = ((global::System.Nullable<int>)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetSearchPeriod", 1768449914, true))));
            }
            
            if (global::haxe.root.Reflect.hasField(value, "targetThreshold")) {
                this._targetThreshold = ((global::System.Nullable<int>)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetThreshold", 425934362, true))));
            }
            
            // The three optional keys are checked independently, so any subset of them may be
            // present.
            if (global::haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
                this._targetUpdatePeriod = ((global::System.Nullable<int>)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetUpdatePeriod", 82214107, true))));
            }
            
        }
        
        /// <summary>
        /// Backing fields are protected, so subclasses can read or overwrite them after this
        /// constructor has run.
        /// </summary>
        protected int _attackTime;
        
        protected int _damageRange;
        
        protected int _gunHealth;
        
        protected int _maxRange;
        
        protected int _minRange;
        
        protected int _projectileSpeed;
        
        protected int _shotDelay;
        
        protected int _spread;
        
        /// <summary>
        /// Null means the key was missing from the source object.
        /// </summary>
        protected global::System.Nullable<int> _targetSearchPeriod;
        
        protected global::System.Nullable<int> _targetThreshold;
        
        protected global::System.Nullable<int> _targetUpdatePeriod;
        
        public int attackTime{
            get{
                return this._get_attackTime();
            }
            
        }
        
        
        public int damageRange{
            get{
                return this._get_damageRange();
            }
            
        }
        
        
        public int gunHealth{
            get{
                return this._get_gunHealth();
            }
            
        }
        
        
        public int maxRange{
            get{
                return this._get_maxRange();
            }
            
        }
        
        
        public int minRange{
            get{
                return this._get_minRange();
            }
            
        }
        
        
        public int projectileSpeed{
            get{
                return this._get_projectileSpeed();
            }
            
        }
        
        
        public int shotDelay{
            get{
                return this._get_shotDelay();
            }
            
        }
        
        
        public int spread{
            get{
                return this._get_spread();
            }
            
        }
        
        
        /// <summary>
        /// Returns null when the source object had no targetSearchPeriod key. Check HasValue before
        /// using .Value, which throws InvalidOperationException on null.
        /// </summary>
        public global::System.Nullable<int> targetSearchPeriod{
            get{
                return this._get_targetSearchPeriod();
            }
            
        }
        
        
        public global::System.Nullable<int> targetThreshold{
            get{
                return this._get_targetThreshold();
            }
            
        }
        
        
        public global::System.Nullable<int> targetUpdatePeriod{
            get{
                return this._get_targetUpdatePeriod();
            }
            
        }
        
        
        protected int _get_attackTime(){
            return this._attackTime;
        }
        
        
        protected int _get_damageRange(){
            return this._damageRange;
        }
        
        
        protected int _get_gunHealth(){
            return this._gunHealth;
        }
        
        
        /// <summary>
        /// Builds level entries from value, which must be a haxe Array. Any other type makes the
        /// cast throw InvalidCastException, and a null value makes tmp.length throw
        /// NullReferenceException. The result has the array's length and entry i is built from
        /// tmp[i]: an array of three objects yields three HeadquartersLevelDef in the same order,
        /// and an empty array yields an empty result.
        /// </summary>
        protected override global::evtedor.lanvetor.defTypes.MapItemLevelDef[] _init_levels(object value){
            global::evtedor.lanvetor.defTypes.HeadquartersLevelDef[] result = default(global::evtedor.lanvetor.defTypes.HeadquartersLevelDef[] );
            global::haxe.root.Array tmp = ((global::haxe.root.Array)(value));
            result = new global::evtedor.lanvetor.defTypes.HeadquartersLevelDef[((int)(tmp.length))];
            int _g1 = 0;
            // The length is read once before the loop, so the loop bound matches the size the
            // result array was allocated with.
            int _g = tmp.length;
            while (( _g1 < _g )) {
                int i = _g1++;
                result[i] = new global::evtedor.lanvetor.defTypes.HeadquartersLevelDef(((object)(tmp.__get(i))));
            }
            
            // The cast through object compiles whatever the types are. It succeeds at runtime only
            // if HeadquartersLevelDef derives from MapItemLevelDef. The returned array keeps
            // HeadquartersLevelDef as its element type, so storing any other MapItemLevelDef into
            // it later throws ArrayTypeMismatchException.
            return ((global::evtedor.lanvetor.defTypes.MapItemLevelDef[])(((object)(result))));
        }
        
        
        protected int _get_maxRange(){
            return this._maxRange;
        }
        
        
        protected int _get_minRange(){
            return this._minRange;
        }
        
        
        protected int _get_projectileSpeed(){
            return this._projectileSpeed;
        }
        
        
        protected int _get_shotDelay(){
            return this._shotDelay;
        }
        
        
        protected int _get_spread(){
            return this._spread;
        }
        
        
        protected global::System.Nullable<int> _get_targetSearchPeriod(){
            return this._targetSearchPeriod;
        }
        
        
        protected global::System.Nullable<int> _get_targetThreshold(){
            return this._targetThreshold;
        }
        
        
        protected global::System.Nullable<int> _get_targetUpdatePeriod(){
            return this._targetUpdatePeriod;
        }
        
    }
}
