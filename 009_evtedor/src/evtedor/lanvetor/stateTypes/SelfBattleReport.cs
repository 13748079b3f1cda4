/*
 * Holds two optional fields, a battle id string and a nullable battle report id, built from a
 * loosely typed object and then kept current by path-based change messages. The constructor copies
 * whichever fields are present. Dispatch later pops one path segment, overwrites the matching
 * field and raises that field's event. Neither field has children, so a path that goes deeper than
 * the field name throws. An unknown name is pushed back and reported as unhandled, so a caller can
 * try it elsewhere.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.commonTypes;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class SelfBattleReport : IDispatcher {

        public event Action<int?> battleReportIdChanged;
        public event Action<string> battleIdChanged;

        public int? battleReportId => _get_battleReportId();
        public string battleId => _get_battleId();

        protected string _battleId;
        protected int? _battleReportId;

        public SelfBattleReport( object value ) : base() {

            // Each field is read only when hasField reports it. An absent key therefore leaves
            // battleId null and battleReportId without a value instead of failing.
            if( haxe.root.Reflect.hasField(value, "battleId") ) {
                this._battleId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleId", 444777267, true));
            }

            if( haxe.root.Reflect.hasField(value, "battleReportId") ) {
                this._battleReportId = ((int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "battleReportId", 868125447, true))));
            }

        }

        protected string _get_battleId() {

            return (this)._battleId;
        }


        protected int? _get_battleReportId() {

            return (this)._battleReportId;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            // terminal is true when segments remain after the popped one. Only when none remain
            // (Count 0) is hd the field to set.
            bool terminal = path.Count > 0;

            switch( hd ) {
                case "battleId" :
                    if ( !terminal ) {
                        // A null value is stored as null without calling toString, so listeners
                        // see the field cleared.
                        this._battleId = value == null ? default(string) : haxe.lang.Runtime.toString(value);
                        if ( this.battleIdChanged != null) {
                            this.battleIdChanged( this._battleId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: battleId");
                    }
                    break;
                case "battleReportId" :
                    if ( !terminal ) {
                        this._battleReportId = value == null ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
                        if ( this.battleReportIdChanged != null) {
                            this.battleReportIdChanged( this._battleReportId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: battleReportId");
                    }
                    break;
                default:
                    // Pushing hd back restores the stack exactly as it was received, so a caller
                    // given false can route the same path to another handler.
                    path.Push(hd);
                    return false;
            }

            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
