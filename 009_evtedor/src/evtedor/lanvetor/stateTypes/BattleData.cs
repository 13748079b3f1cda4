/*
 * Tracks two optional values, a battleReportId number and a cellId string, both null until the
 * snapshot or a later Dispatch supplies them. Dispatch pops the top field name, and when no names
 * remain it stores the new value, raises the matching Changed event and returns true. Any other
 * name is pushed back and false is returned.
 */
using System;
using System.Collections.Generic;

namespace evtedor.lanvetor.stateTypes {
    /// <summary>
    /// Both fields are nullable, so each Dispatch branch here accepts null and clears the field.
    /// </summary>
    public class BattleData : global::elravan.clientapi.IDispatcher {
        public BattleData(object value) {
            // Each entry is read only when present; a snapshot with neither leaves both properties
            // null.
            if (haxe.root.Reflect.hasField(value, "battleReportId")) {
                this._battleReportId = (int?) haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "battleReportId", 868125447, true));
            }
            
            if (haxe.root.Reflect.hasField(value, "cellId")) {
                this._cellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
            }
            
        }
        
        public event System.Action<string> cellIdChanged;

        public event System.Action<int?> battleReportIdChanged;
        
        public string cellId {
            get { return this._get_cellId(); }
        }
        
        public int? battleReportId {
            get { return this._get_battleReportId(); }
        }
        
        protected int? _battleReportId;

        protected int? _get_battleReportId() {
            return this._battleReportId;
        }
        
        protected string _cellId;

        protected string _get_cellId() {
            return this._cellId;
        }
        
        /// <summary>
        /// Pop needs a non-empty stack. Example: a stack holding only "cellId" with a null value
        /// sets _cellId to null, raises cellIdChanged(null) and returns true, while "cellId" with
        /// another name beneath it throws.
        /// </summary>
        public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
            string curField = path.Pop();
            bool isSelfDispatch = path.Count == 0;
            switch (curField) {
                case "battleReportId": {
                    if (isSelfDispatch) {
                        // A null value clears the id; any other value goes through toInt.
                        this._battleReportId = value == null ? (int?) null : haxe.lang.Runtime.toInt(value);
                        // The event fires after the field is updated and only if a handler is
                        // attached; the stored value changes either way.
                        if (this.battleReportIdChanged != null) {
                            this.battleReportIdChanged.Invoke(this._battleReportId);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: battleReportId");
                    }
                    
                    break;
                }
                
                case "cellId": {
                    if (isSelfDispatch) {
                        this._cellId = value == null ? null : haxe.lang.Runtime.toString(value);
                        if (this.cellIdChanged != null) {
                            this.cellIdChanged.Invoke(this._cellId);
                        }
                        
                    }
                    else {
                        throw new System.Exception("Invalid change dispatch: cellId");
                    }
                    
                    break;
                }
                
                // The unknown name goes back on top of the stack, so the path is unchanged when
                // false is returned.
                default: {
                    path.Push(curField);
                    return false;
                }
            }
            
            return true;
        }
    }
}
