/*
 * Keeps a hero boost's level and fusion counter and lets change notifications update them. The
 * constructor seeds both values from a dynamic object. After that, Dispatch writes new values, and
 * each write raises the matching event with the new value. Dispatch takes a stack of path segments
 * so it can sit in a chain of IDispatcher objects: it claims a path whose top segment it knows,
 * and otherwise hands the stack back unchanged.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
    public class HeroBoostData : elravan.clientapi.IDispatcher
    {
        /// <summary>
        /// Raised by Dispatch after _level has been updated, with the new level as its argument.
        /// </summary>
        public event global::System.Action<int> levelChanged;
        
        public event global::System.Action<int> fusionCounterChanged;
        
        /// <summary>
        /// Both values are required numbers read with getField_f and truncated to int.
        /// </summary>
        public HeroBoostData(object value) {
            unchecked {
                this._fusionCounter = ((int) (global::haxe.lang.Runtime.getField_f(value, "fusionCounter", ((int) (245947224) ), true) )) ;
                this._level = ((int) (global::haxe.lang.Runtime.getField_f(value, "level", ((int) (1919096196) ), true) )) ;
            }
        }
        
        
        protected int _fusionCounter = default(int);
        
        public int fusionCounter {
            get {
                unchecked {
                    return this._get_fusionCounter();
                }
            }
            
        }
        
        
        protected int _level = default(int);
        
        public int level {
            get {
                unchecked {
                    return this._get_level();
                }
            }
            
        }
        
        protected int _get_fusionCounter() {
            unchecked {
                return this._fusionCounter;
            }
        }
        
        
        protected int _get_level() {
            unchecked {
                return this._level;
            }
        }
        
        
        private static Dictionary<string,int> dl;
        
        /// <summary>
        /// Pops the top segment. A known name with nothing left under it stores the value through
        /// toInt, raises the matching event and returns true. A known name with further segments
        /// throws. For example, a stack whose only entry is "level" with value 4 sets level to 4,
        /// raises levelChanged(4) and returns true.
        /// </summary>
        public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
            unchecked {
                // An empty stack makes Pop throw InvalidOperationException.
                string _g = path.Pop();
                bool hasNext = path.Count > 0;
                switch (_g) {
                    case "fusionCounter":
                    {
                        if (( ! hasNext )) {
                            this._fusionCounter = global::haxe.lang.Runtime.toInt(value);
                            // The event is raised only when a handler is attached. The field is
                            // already updated by then, so a handler that reads fusionCounter sees
                            // the new value.
                            if ((this.fusionCounterChanged != default(global::System.Action<int>))) {
                                this.fusionCounterChanged(this._fusionCounter);
                            }
                            
                        }
                        else {
                            // This field has no children, so a deeper path cannot be applied and
                            // is rejected.
                            throw new global::System.Exception("Invalid change dispatch: fusionCounter");
                        }
                        
                        break;
                    }
                    
                    
                    case "level":
                    {
                        if (( ! hasNext )) {
                            this._level = global::haxe.lang.Runtime.toInt(value);
                            if ((this.levelChanged != default(global::System.Action<int>))) {
                                this.levelChanged(this._level);
                            }
                            
                        }
                        else {
                            throw new global::System.Exception("Invalid change dispatch: level");
                        }
                        
                        break;
                    }
                    
                    
                    default:
                    {
                        // Pushing the segment back restores the stack, so another dispatcher can
                        // try the same path after this one returns false.
                        path.Push(_g);
                        return false;
                    }
                    
                }
                
                return true;
            }
        }
        
        
    }
}
