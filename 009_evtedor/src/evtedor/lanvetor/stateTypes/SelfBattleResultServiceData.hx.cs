/*
 * Wraps one required SelfBattleReport child and keeps it current from change messages. A path
 * ending at selfBattleReport replaces the whole child and raises selfBattleReportChanged. A longer
 * path is handed down to the child's own Dispatch with the remaining segments. The child is read
 * in the constructor without a presence check.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class SelfBattleResultServiceData : IDispatcher {

        public event Action<SelfBattleReport> selfBattleReportChanged;

        public SelfBattleReport selfBattleReport => _get_selfBattleReport();

        protected SelfBattleReport _selfBattleReport;

        public SelfBattleResultServiceData( object value ) : base() {

            this._selfBattleReport = new SelfBattleReport(haxe.lang.Runtime.getField(value, "selfBattleReport", 1893018040, true));

        }

        protected SelfBattleReport _get_selfBattleReport() {

            return (this)._selfBattleReport;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            bool terminal = path.Count > 0;

            switch( hd ) {
                case "selfBattleReport" :
                    if ( !terminal ) {
                        // Replacement builds a fresh report with no null test. The new object
                        // starts with no subscribers, so code listening to the old child's events
                        // has to re-attach from selfBattleReportChanged.
                        this._selfBattleReport = new SelfBattleReport(value);
                        if ( this.selfBattleReportChanged != null) {
                            this.selfBattleReportChanged( this._selfBattleReport );
                        }

                    } else {
                        // The rest of the stack is passed on as it stands, with selfBattleReport
                        // already popped. This method then returns true whatever the child
                        // returns.
                        this.selfBattleReport.Dispatch(path, value);
                    }
                    break;
                default:
                    path.Push(hd);
                    return false;
            }

            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
