/*
 * Holds an id and an optional data string, read from a snapshot and then updated in place through
 * Dispatch, which stores the new value before raising idChanged or dataChanged. A name it does not
 * own is pushed back onto the path stack and reported with false.
 */
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes {
    public class AdviceData : global::elravan.clientapi.IDispatcher {
        public AdviceData(object value) {
            // data is read only when present, so it stays null for a snapshot without it.
            if (haxe.root.Reflect.hasField(value, "data")) {
                this._data = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "data", 1113806378, true));
            }
            
            // id is required and truncated to int, so a source id of 4.0 is stored as 4.
            this._id = (int) haxe.lang.Runtime.getField_f(value, "id", 23515, true);
        }
        
        public event System.Action<int> idChanged;

        public event System.Action<string> dataChanged;
        
        public int id {
            get { return this._get_id(); }
        }
        
        public string data {
            get { return this._get_data(); }
        }
        
        protected string _data;

        protected string _get_data() {
            return this._data;
        }
        
        protected int _id;

        protected int _get_id() {
            return this._id;
        }
        
        /// <summary>
        /// path must not be empty, a known field with more names below it throws, and a handled
        /// change returns true. Example: a stack holding only "data" with a null value clears
        /// _data, raises dataChanged(null) and returns true.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string curField = path.Pop();
            bool isSelfDispatch = path.Count == 0;
            switch (curField) {
                case "data": {
                    if (isSelfDispatch) {
                        // A null value is kept as null rather than passed through toString.
                        this._data = value == null ? null : haxe.lang.Runtime.toString(value);
                        if (this.dataChanged != null) {
                            this.dataChanged.Invoke(this._data);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: data");
                    }
                    
                    break;
                }
                
                case "id": {
                    if (isSelfDispatch) {
                        // id has no null branch; the value goes straight to toInt.
                        this._id = haxe.lang.Runtime.toInt(value);
                        if (this.idChanged != null) {
                            this.idChanged.Invoke(this._id);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: id");
                    }
                    
                    break;
                }
                
                // The unknown name is restored so the caller sees the same path it passed in.
                default: {
                    path.Push(curField);
                    return false;
                }
            }
            
            return true;
        }
    }
}
