/*
 * Reads a headquarters definition from a dynamic object into typed, read-only values, on top of
 * what ResourceStorageBaseDef reads from the same object. The base constructor runs first; this
 * constructor then reads eight required integer stats and three optional target timing values,
 * each once. Every public property returns its stored field through a protected _get_ method, so
 * values never change after construction. Level entries come from the _init_levels override, which
 * turns the levels array into DefenseHeadquartersLevelDef objects.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeadquartersDef : global::lanvetor.evtedor.defData.ResourceStorageBaseDef
    {
        /// <summary>
        /// Required numbers come through getField_f as doubles, and the int cast drops any
        /// fraction, so 2.9 is stored as 2 and -1.5 as -1. In an unchecked context a value outside
        /// the int range gives an unspecified result instead of an exception.
        /// </summary>
        public HeadquartersDef(object value) : base(((object) (value) )) {
            unchecked {
                this._attackTime = ((int) (global::haxe.lang.Runtime.getField_f(value, "attackTime", ((int) (119764981) ), true) )) ;
                this._damageRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "damageRange", ((int) (1148949198) ), true) )) ;
                this._gunHealth = ((int) (global::haxe.lang.Runtime.getField_f(value, "gunHealth", ((int) (318966588) ), true) )) ;
                this._maxRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxRange", ((int) (238876793) ), true) )) ;
                this._minRange = ((int) (global::haxe.lang.Runtime.getField_f(value, "minRange", ((int) (1532433099) ), true) )) ;
                this._projectileSpeed = ((int) (global::haxe.lang.Runtime.getField_f(value, "projectileSpeed", ((int) (407925982) ), true) )) ;
                this._shotDelay = ((int) (global::haxe.lang.Runtime.getField_f(value, "shotDelay", ((int) (1383671849) ), true) )) ;
                this._spread = ((int) (global::haxe.lang.Runtime.getField_f(value, "spread", ((int) (1133691507) ), true) )) ;
                // The three target values are optional. Reflect.hasField decides whether each one
                // is read, and a missing key leaves the nullable at null rather than 0, so callers
                // can tell "not set" apart from zero.
                if (global::haxe.root.Reflect.hasField(value, "targetSearchPeriod")) {
                    // toInt converts the dynamic value. Boxing it to object and unboxing it to
                    // int? gives a nullable that holds that number.
                    this._targetSearchPeriod = ((global::System.Nullable<int>) (((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetSearchPeriod", ((int) (1768449914) ), true))) )) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "targetThreshold")) {
                    this._targetThreshold = ((global::System.Nullable<int>) (((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetThreshold", ((int) (425934362) ), true))) )) );
                }
                
                if (global::haxe.root.Reflect.hasField(value, "targetUpdatePeriod")) {
                    this._targetUpdatePeriod = ((global::System.Nullable<int>) (((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "targetUpdatePeriod", ((int) (82214107) ), true))) )) );
                }
                
            }
        }
        
        
        /// <summary>
        /// Set once by the constructor from attackTime and never changed afterwards.
        /// </summary>
        protected int _attackTime = default(int);
        
        public int attackTime {
            get {
                unchecked {
                    return this._get_attackTime();
                }
            }
            
        }
        
        
        /// <summary>
        /// Read from damageRange. No check ties it to minRange or maxRange.
        /// </summary>
        protected int _damageRange = default(int);
        
        public int damageRange {
            get {
                unchecked {
                    return this._get_damageRange();
                }
            }
            
        }
        
        
        protected int _gunHealth = default(int);
        
        public int gunHealth {
            get {
                unchecked {
                    return this._get_gunHealth();
                }
            }
            
        }
        
        
        /// <summary>
        /// Upper range bound from maxRange. Nothing here checks it against _minRange, so the data
        /// itself must keep min at or below max.
        /// </summary>
        protected int _maxRange = default(int);
        
        public int maxRange {
            get {
                unchecked {
                    return this._get_maxRange();
                }
            }
            
        }
        
        
        /// <summary>
        /// Lower range bound from minRange. It is not validated against _maxRange.
        /// </summary>
        protected int _minRange = default(int);
        
        public int minRange {
            get {
                unchecked {
                    return this._get_minRange();
                }
            }
            
        }
        
        protected int _get_attackTime() {
            unchecked {
                return this._attackTime;
            }
        }
        
        
        protected int _get_damageRange() {
            unchecked {
                return this._damageRange;
            }
        }
        
        
        protected int _get_gunHealth() {
            unchecked {
                return this._gunHealth;
            }
        }
        
        
        /// <summary>
        /// Builds one DefenseHeadquartersLevelDef per element of the given array, and each result
        /// keeps its source index. The value must be a haxe Array, or the cast throws
        /// InvalidCastException.
        /// </summary>
        protected override global::lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
            unchecked {
                global::haxe.root.Array _this = ((global::haxe.root.Array) (value) );
                int l = _this.length;
                global::lanvetor.evtedor.defData.DefenseHeadquartersLevelDef[] r = new global::lanvetor.evtedor.defData.DefenseHeadquartersLevelDef[l];
                // l-- tests the old count and then indexes with the new one. With length 3 the
                // writes go to 2, 1, then 0 and the loop stops. An empty array skips the loop and
                // returns an empty array.
                while ((( l--) > 0)) {
                    r[l] = new global::lanvetor.evtedor.defData.DefenseHeadquartersLevelDef(_this.__get(l)) ;
                }
                
                // The typed array is handed back as MapItemLevelDef[] through array covariance.
                // Storing any other MapItemLevelDef subtype into it later throws
                // ArrayTypeMismatchException.
                return ((global::lanvetor.evtedor.defData.MapItemLevelDef[]) (((object) (r) )) );
            }
        }
        
        
        protected int _get_maxRange() {
            unchecked {
                return this._maxRange;
            }
        }
        
        
        protected int _get_minRange() {
            unchecked {
                return this._minRange;
            }
        }
        
        
        /// <summary>
        /// Read from projectileSpeed and truncated to int like the other required stats.
        /// </summary>
        protected int _projectileSpeed = default(int);
        
        public int projectileSpeed {
            get {
                unchecked {
                    return this._get_projectileSpeed();
                }
            }
            
        }
        
        
        protected int _shotDelay = default(int);
        
        public int shotDelay {
            get {
                unchecked {
                    return this._get_shotDelay();
                }
            }
            
        }
        
        
        protected int _spread = default(int);
        
        public int spread {
            get {
                unchecked {
                    return this._get_spread();
                }
            }
            
        }
        
        
        /// <summary>
        /// Stays null when the source object had no targetSearchPeriod key.
        /// </summary>
        protected global::System.Nullable<int> _targetSearchPeriod = default(global::System.Nullable<int>);
        
        public global::System.Nullable<int> targetSearchPeriod {
            get {
                unchecked {
                    return this._get_targetSearchPeriod();
                }
            }
            
        }
        
        
        /// <summary>
        /// Stays null when targetThreshold was absent. A present 0 is stored as 0, not null.
        /// </summary>
        protected global::System.Nullable<int> _targetThreshold = default(global::System.Nullable<int>);
        
        public global::System.Nullable<int> targetThreshold {
            get {
                unchecked {
                    return this._get_targetThreshold();
                }
            }
            
        }
        
        
        /// <summary>
        /// Stays null when targetUpdatePeriod was absent.
        /// </summary>
        protected global::System.Nullable<int> _targetUpdatePeriod = default(global::System.Nullable<int>);
        
        public global::System.Nullable<int> targetUpdatePeriod {
            get {
                unchecked {
                    return this._get_targetUpdatePeriod();
                }
            }
            
        }
        
        protected int _get_projectileSpeed() {
            unchecked {
                return this._projectileSpeed;
            }
        }
        
        
        protected int _get_shotDelay() {
            unchecked {
                return this._shotDelay;
            }
        }
        
        
        protected int _get_spread() {
            unchecked {
                return this._spread;
            }
        }
        
        
        /// <summary>
        /// Returns the nullable as stored, so callers must check HasValue before reading Value.
        /// </summary>
        protected global::System.Nullable<int> _get_targetSearchPeriod() {
            unchecked {
                return this._targetSearchPeriod;
            }
        }
        
        
        protected global::System.Nullable<int> _get_targetThreshold() {
            unchecked {
                return this._targetThreshold;
            }
        }
        
        
        protected global::System.Nullable<int> _get_targetUpdatePeriod() {
            unchecked {
                return this._targetUpdatePeriod;
            }
        }
        
        
    }
}
