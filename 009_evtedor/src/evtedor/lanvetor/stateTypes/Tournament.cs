/*
 * Tracks a tournament league number and an optional current object of type Tournament_current, in
 * the lanvetor.evtedor.gameData namespace. The constructor requires league and reads current only
 * when present. Dispatch replaces either member on a final path segment and raises its event.
 * Longer paths under current go to Tournament_current.Dispatch, while longer paths under league
 * throw.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace lanvetor.evtedor.gameData {

    public class Tournament : IDispatcher {

        public event Action<int> leagueChanged;
        public event Action<Tournament_current> currentChanged;

        public int league => _get_league();
        public Tournament_current current => _get_current();

        protected Tournament_current _current;
        protected int _league;

        public Tournament( object value ) : base() {

            if( haxe.root.Reflect.hasField(value, "current") ) {
                this._current = new Tournament_current(haxe.lang.Runtime.getField(value, "current", 1273207865, true));
            }

            // league is read as a number and cast to int, so 4.0 gives 4.
            this._league = ((int)haxe.lang.Runtime.getField_f(value, "league", 376426415, true));

        }

        protected Tournament_current _get_current() {

            return (this)._current;
        }


        protected int _get_league() {

            return (this)._league;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            bool terminal = path.Count > 0;

            switch( hd ) {
                case "current" :
                    if ( !terminal ) {
                        // A null value clears current and currentChanged receives null. Further
                        // nested paths under current need a new current first.
                        this._current = value == null ? default(Tournament_current) : new Tournament_current(value);
                        if ( this.currentChanged != null) {
                            this.currentChanged( this._current );
                        }

                    } else {
                        // The child pops its own segment next. currentChanged is not raised for
                        // changes made inside current.
                        this.current.Dispatch(path, value);
                    }
                    break;
                case "league" :
                    if ( !terminal ) {
                        this._league = haxe.lang.Runtime.toInt(value);
                        if ( this.leagueChanged != null) {
                            this.leagueChanged( this._league );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: league");
                    }
                    break;
                default:
                    // Pushing hd back returns the stack unchanged with false, so the caller can
                    // try another handler.
                    path.Push(hd);
                    return false;
            }

            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
