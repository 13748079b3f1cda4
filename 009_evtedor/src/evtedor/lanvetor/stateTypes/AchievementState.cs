/*
 * Keeps one achievement's state, built from a loosely typed snapshot and then kept current by
 * Dispatch. A caller passes a stack of field names with the field to change on top. Dispatch pops
 * it, and when that name is one of the four fields and no names remain below it, Dispatch stores
 * the new value and raises the matching Changed event. Names it does not own are pushed back and
 * reported with false, so the caller can route the same path elsewhere.
 */
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes {
    /// <summary>
    /// Implements elravan.clientapi.IDispatcher through Dispatch; all four fields are leaves, so a
    /// path that goes deeper than one of them is rejected with an exception.
    /// </summary>
    public class AchievementState : global::elravan.clientapi.IDispatcher {
        public AchievementState(object value) {
            // count and lastCompleteLevel are required and truncated to int; the two reward fields
            // are optional and stay null until the snapshot or a later dispatch supplies them.
            this._count = (int) haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
            this._lastCompleteLevel = (int) haxe.lang.Runtime.getField_f(value, "lastCompleteLevel", 1819102677, true);
            if (haxe.root.Reflect.hasField(value, "lastRewardTime")) {
                this._lastRewardTime = (double?) haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "lastRewardTime", 110791954, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "lastTakenRewardLevel")) {
                this._lastTakenRewardLevel = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lastTakenRewardLevel", 223822596, true));
            }
            
        }
        
        /// <summary>
        /// Each event is raised only from Dispatch, after the field is stored, so a handler that
        /// reads the property sees the new value; the constructor raises none.
        /// </summary>
        public event System.Action<int?> lastTakenRewardLevelChanged;

        public event System.Action<double?> lastRewardTimeChanged;

        public event System.Action<int> lastCompleteLevelChanged;

        public event System.Action<int> countChanged;
        
        public int? lastTakenRewardLevel {
            get { return this._get_lastTakenRewardLevel(); }
        }
        
        public double? lastRewardTime {
            get { return this._get_lastRewardTime(); }
        }
        
        public int lastCompleteLevel {
            get { return this._get_lastCompleteLevel(); }
        }
        
        public int count {
            get { return this._get_count(); }
        }
        
        protected int _count;

        protected int _get_count() {
            return this._count;
        }
        
        protected int _lastCompleteLevel;

        protected int _get_lastCompleteLevel() {
            return this._lastCompleteLevel;
        }
        
        protected double? _lastRewardTime;

        protected double? _get_lastRewardTime() {
            return this._lastRewardTime;
        }
        
        protected int? _lastTakenRewardLevel;

        protected int? _get_lastTakenRewardLevel() {
            return this._lastTakenRewardLevel;
        }
        
        /// <summary>
        /// path must be non-empty, since Stack.Pop throws InvalidOperationException on an empty
        /// stack. Example: a stack holding only "count" with value 5 sets _count to 5, raises
        /// countChanged(5) and returns true; "count" on top with any name below it throws; a name
        /// that is not one of the four fields on top returns false with that name restored.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string curField = path.Pop();
            // Self dispatch means this object is the final target: after the pop there is nothing
            // left to descend into.
            bool isSelfDispatch = path.Count == 0;
            switch (curField) {
                case "count": {
                    if (isSelfDispatch) {
                        // Non-nullable fields pass the value straight to toInt with no null
                        // branch, unlike lastRewardTime and lastTakenRewardLevel below.
                        this._count = haxe.lang.Runtime.toInt(value);
                        // The null check skips the invoke when no handler is subscribed; the
                        // stored value changes either way.
                        if (this.countChanged != null) {
                            this.countChanged.Invoke(this._count);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: count");
                    }
                    
                    break;
                }
                
                case "lastCompleteLevel": {
                    if (isSelfDispatch) {
                        this._lastCompleteLevel = haxe.lang.Runtime.toInt(value);
                        if (this.lastCompleteLevelChanged != null) {
                            this.lastCompleteLevelChanged.Invoke(this._lastCompleteLevel);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: lastCompleteLevel");
                    }
                    
                    break;
                }
                
                case "lastRewardTime": {
                    if (isSelfDispatch) {
                        // A null value clears the optional field and the event then reports null,
                        // the same state the field has after a snapshot without lastRewardTime.
                        this._lastRewardTime = value == null ? (double?) null : haxe.lang.Runtime.toDouble(value);
                        if (this.lastRewardTimeChanged != null) {
                            this.lastRewardTimeChanged.Invoke(this._lastRewardTime);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: lastRewardTime");
                    }
                    
                    break;
                }
                
                case "lastTakenRewardLevel": {
                    if (isSelfDispatch) {
                        // Same null handling as lastRewardTime: null clears the level, anything
                        // else goes through toInt.
                        this._lastTakenRewardLevel = value == null ? (int?) null : haxe.lang.Runtime.toInt(value);
                        if (this.lastTakenRewardLevelChanged != null) {
                            this.lastTakenRewardLevelChanged.Invoke(this._lastTakenRewardLevel);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: lastTakenRewardLevel");
                    }
                    
                    break;
                }
                
                // Pushing curField back restores the stack exactly as it was passed in, so the
                // false result leaves the path intact for another dispatcher.
                default: {
                    path.Push(curField);
                    return false;
                }
            }
            
            // Reached only after a known field was stored and its event raised; each invalid case
            // has already thrown.
            return true;
        }
    }
}
