/*
 * Summarises one squad in a report. It holds a squad definition string, a count and a dead count,
 * plus an optional numeric squad id and an optional SquadHeroReport for its hero. The constructor
 * requires squadCount, squadDead and squadDef, and reads hero and squadId only when present.
 * Dispatch replaces one member on a final path segment and raises its event. hero alone accepts
 * longer paths, which it passes to SquadHeroReport.Dispatch; the scalar members throw on them.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class SquadReport : IDispatcher {

        public event Action<int?> squadIdChanged;
        public event Action<string> squadDefChanged;
        public event Action<int> squadDeadChanged;
        public event Action<int> squadCountChanged;
        public event Action<evtedor.lanvetor.stateTypes.SquadHeroReport> heroChanged;

        /// <summary>
        /// squadId is int?, so a report without an id stays null and is not confused with id 0.
        /// squadCount and squadDead are plain int and always hold a number.
        /// </summary>
        public int? squadId => _get_squadId();
        public string squadDef => _get_squadDef();
        public int squadDead => _get_squadDead();
        public int squadCount => _get_squadCount();
        public evtedor.lanvetor.stateTypes.SquadHeroReport hero => _get_hero();

        protected SquadHeroReport _hero;
        protected int _squadCount;
        protected int _squadDead;
        protected string _squadDef;
        protected int? _squadId;

        public SquadReport( object value ) : base() {

            if( haxe.root.Reflect.hasField(value, "hero") ) {
                this._hero = new SquadHeroReport(haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
            }

            // Both counts are read as numbers and cast to int. Nothing here keeps squadDead at or
            // below squadCount.
            this._squadCount = ((int)haxe.lang.Runtime.getField_f(value, "squadCount", 1022632885, true));

            this._squadDead = ((int)haxe.lang.Runtime.getField_f(value, "squadDead", 217403006, true));

            this._squadDef = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "squadDef", 1888449323, true));

            if( haxe.root.Reflect.hasField(value, "squadId") ) {
                // The toInt result is wrapped in int?. A present id of 0 gives squadId 0, distinct
                // from the null an absent key leaves.
                this._squadId = ((int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "squadId", 2059653429, true))));
            }

        }

        protected SquadHeroReport _get_hero() {

            return (this)._hero;
        }


        protected int _get_squadCount() {

            return (this)._squadCount;
        }


        protected int _get_squadDead() {

            return (this)._squadDead;
        }


        protected string _get_squadDef() {

            return (this)._squadDef;
        }


        protected int? _get_squadId() {

            return (this)._squadId;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            bool terminal = path.Count > 0;

            switch( hd ) {
                case "hero" :
                    if ( !terminal ) {
                        // null clears hero. A newly built hero has no listeners attached, so
                        // handlers on the old hero must re-subscribe via heroChanged.
                        this._hero = value == null ? default(SquadHeroReport) : new SquadHeroReport(value);
                        if ( this.heroChanged != null) {
                            this.heroChanged( this._hero );
                        }

                    } else {
                        // Trace: a stack that pops hero then level is forwarded here.
                        // SquadHeroReport sets level and raises levelChanged, and heroChanged here
                        // stays silent. This needs hero to be non-null.
                        this.hero.Dispatch(path, value);
                    }
                    break;
                case "squadCount" :
                    if ( !terminal ) {
                        // The counts and squadDef are converted without a null test. Only hero and
                        // squadId treat null as clearing.
                        this._squadCount = haxe.lang.Runtime.toInt(value);
                        if ( this.squadCountChanged != null) {
                            this.squadCountChanged( this._squadCount );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: squadCount");
                    }
                    break;
                case "squadDead" :
                    if ( !terminal ) {
                        this._squadDead = haxe.lang.Runtime.toInt(value);
                        if ( this.squadDeadChanged != null) {
                            this.squadDeadChanged( this._squadDead );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: squadDead");
                    }
                    break;
                case "squadDef" :
                    if ( !terminal ) {
                        this._squadDef = haxe.lang.Runtime.toString(value);
                        if ( this.squadDefChanged != null) {
                            this.squadDefChanged( this._squadDef );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: squadDef");
                    }
                    break;
                case "squadId" :
                    if ( !terminal ) {
                        // A null squadId value clears the id, and squadIdChanged receives null.
                        this._squadId = value == null ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
                        if ( this.squadIdChanged != null) {
                            this.squadIdChanged( this._squadId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: squadId");
                    }
                    break;
                default:
                    // The popped name is restored, so false comes back with the stack exactly as
                    // the caller passed it.
                    path.Push(hd);
                    return false;
            }

            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
