/*
 * Represents a squad with an optional hero id and an optional SquadUnits child, built from a
 * loosely typed object and then updated by change paths. The class is declared in the
 * lanvetor.evtedor.gameData namespace, not in stateTypes. Dispatch sets heroId only on a final
 * segment and throws on anything deeper. units can be replaced or cleared directly, or updated
 * through SquadUnits.Dispatch when the path continues.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace lanvetor.evtedor.gameData {

    public class Squad : IDispatcher {

        public event Action<SquadUnits> unitsChanged;
        public event Action<string> heroIdChanged;

        public SquadUnits units => _get_units();
        public string heroId => _get_heroId();

        protected string _heroId;
        protected SquadUnits _units;

        public Squad( object value ) : base() {

            if( haxe.root.Reflect.hasField(value, "heroId") ) {
                this._heroId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "heroId", 138734197, true));
            }

            if( haxe.root.Reflect.hasField(value, "units") ) {
                this._units = new SquadUnits(haxe.lang.Runtime.getField(value, "units", 652700015, true));
            }

        }

        protected string _get_heroId() {

            return (this)._heroId;
        }


        protected SquadUnits _get_units() {

            return (this)._units;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            bool terminal = path.Count > 0;

            switch( hd ) {
                case "heroId" :
                    if ( !terminal ) {
                        // A null heroId value clears the field without calling toString, and
                        // heroIdChanged receives null.
                        this._heroId = value == null ? default(string) : haxe.lang.Runtime.toString(value);
                        if ( this.heroIdChanged != null) {
                            this.heroIdChanged( this._heroId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: heroId");
                    }
                    break;
                case "units" :
                    if ( !terminal ) {
                        // A null units value clears the child. A nested path into units afterwards
                        // needs a new units value first, because the forwarding branch calls
                        // Dispatch on the field.
                        this._units = value == null ? default(SquadUnits) : new SquadUnits(value);
                        if ( this.unitsChanged != null) {
                            this.unitsChanged( this._units );
                        }

                    } else {
                        // For example, a stack that pops units then count is forwarded here.
                        // SquadUnits sets count and raises its countChanged, and unitsChanged on
                        // this squad does not fire.
                        this.units.Dispatch(path, value);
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
