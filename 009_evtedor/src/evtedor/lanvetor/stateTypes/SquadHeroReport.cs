/*
 * Describes a hero within a squad report: a definition id, a level, two fusion counters and an
 * optional dead value of type Vector. The constructor requires defId, fusionCounter,
 * fusionCritCounter and level, and reads dead only when present. Dispatch replaces scalar fields
 * on a final path segment and throws on deeper paths into them. dead is the only member that
 * accepts deeper paths, which go to the Vector's own Dispatch. Each replacement raises the
 * matching event after the field has been written, so handlers reading the property see the new
 * value.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.commonTypes;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class SquadHeroReport : IDispatcher {

        public event Action<evtedor.lanvetor.commonTypes.Vector> deadChanged;
        public event Action<string> defIdChanged;
        public event Action<int> fusionCounterChanged;
        public event Action<int> fusionCritCounterChanged;
        public event Action<int> levelChanged;

        public evtedor.lanvetor.commonTypes.Vector dead => _get_dead();
        public string defId => _get_defId();
        public int fusionCounter => _get_fusionCounter();
        public int fusionCritCounter => _get_fusionCritCounter();
        public int level => _get_level();

        protected Vector _dead;
        protected string _defId;
        protected int _fusionCounter;
        protected int _fusionCritCounter;
        protected int _level;

        /// <summary>
        /// Fields read without hasField are expected in every input. Only dead may be missing, in
        /// which case it stays null.
        /// </summary>
        public SquadHeroReport( object value ) : base() {

            if( haxe.root.Reflect.hasField(value, "dead") ) {
                this._dead = new Vector(haxe.lang.Runtime.getField(value, "dead", 1114001060, true));
            }

            this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));

            // Numeric fields go through getField_f and an (int) cast, which drops any fraction
            // toward zero: 7.9 becomes 7 and -2.5 becomes -2.
            this._fusionCounter = ((int)haxe.lang.Runtime.getField_f(value, "fusionCounter", 245947224, true));

            this._fusionCritCounter = ((int)haxe.lang.Runtime.getField_f(value, "fusionCritCounter", 820642846, true));

            this._level = ((int)haxe.lang.Runtime.getField_f(value, "level", 1919096196, true));

        }

        protected Vector _get_dead() {

            return (this)._dead;
        }


        protected string _get_defId() {

            return (this)._defId;
        }


        protected int _get_fusionCounter() {

            return (this)._fusionCounter;
        }


        protected int _get_fusionCritCounter() {

            return (this)._fusionCritCounter;
        }


        protected int _get_level() {

            return (this)._level;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            bool terminal = path.Count > 0;

            switch( hd ) {
                case "dead" :
                    if ( !terminal ) {
                        // A null value clears dead and raises deadChanged with null. Since the
                        // forwarding branch calls Dispatch on the field, a later nested path under
                        // dead needs a new value first.
                        this._dead = value == null ? default(Vector) : new Vector(value);
                        if ( this.deadChanged != null) {
                            this.deadChanged( this._dead );
                        }

                    } else {
                        // The Vector receives the remaining segments. Its own events report the
                        // change, and deadChanged here does not fire.
                        this.dead.Dispatch(path, value);
                    }
                    break;
                case "defId" :
                    if ( !terminal ) {
                        // defId and the three counters are converted without a null test, unlike
                        // dead.
                        this._defId = haxe.lang.Runtime.toString(value);
                        if ( this.defIdChanged != null) {
                            this.defIdChanged( this._defId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: defId");
                    }
                    break;
                case "fusionCounter" :
                    if ( !terminal ) {
                        // The counters are plain int, so after construction there is no absent
                        // state. Listeners always receive the converted number.
                        this._fusionCounter = haxe.lang.Runtime.toInt(value);
                        if ( this.fusionCounterChanged != null) {
                            this.fusionCounterChanged( this._fusionCounter );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: fusionCounter");
                    }
                    break;
                case "fusionCritCounter" :
                    if ( !terminal ) {
                        this._fusionCritCounter = haxe.lang.Runtime.toInt(value);
                        if ( this.fusionCritCounterChanged != null) {
                            this.fusionCritCounterChanged( this._fusionCritCounter );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: fusionCritCounter");
                    }
                    break;
                case "level" :
                    if ( !terminal ) {
                        this._level = haxe.lang.Runtime.toInt(value);
                        if ( this.levelChanged != null) {
                            this.levelChanged( this._level );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: level");
                    }
                    break;
                default:
                    // The name is pushed back and false is returned, so the caller's stack is left
                    // as it arrived.
                    path.Push(hd);
                    return false;
            }

            return true;
        }

    }
} // evtedor.lanvetor.stateTypes
