/*
 * Holds a unit group: a definition id, a count and an optional training count. The class is
 * declared in lanvetor.evtedor.gameData. The constructor requires count and defId and reads
 * trainingCount only when present. Dispatch accepts only final path segments: it replaces the
 * named field, raises its event and returns true. A path deeper than any field throws, and an
 * unknown name is pushed back with a false result. This is the leaf reached when Squad forwards a
 * units path.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace lanvetor.evtedor.gameData {

    public class SquadUnits : IDispatcher {

        public event Action<int?> trainingCountChanged;
        public event Action<string> defIdChanged;
        public event Action<int> countChanged;

        public int? trainingCount => _get_trainingCount();
        public string defId => _get_defId();
        public int count => _get_count();

        protected int _count;
        protected string _defId;
        protected int? _trainingCount;

        public SquadUnits( object value ) : base() {

            // count is read with getField_f and cast to int, which drops any fraction.
            this._count = ((int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true));

            this._defId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "defId", 1461859584, true));

            if( haxe.root.Reflect.hasField(value, "trainingCount") ) {
                // trainingCount stays null when the key is absent, so having no training count
                // differs from a training count of 0.
                this._trainingCount = ((int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "trainingCount", 423710805, true))));
            }

        }

        protected int _get_count() {

            return (this)._count;
        }


        protected string _get_defId() {

            return (this)._defId;
        }


        protected int? _get_trainingCount() {

            return (this)._trainingCount;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            // True means more segments follow the field name. Every field here is a scalar, so
            // each case throws in that situation.
            bool terminal = path.Count > 0;

            switch( hd ) {
                case "count" :
                    if ( !terminal ) {
                        this._count = haxe.lang.Runtime.toInt(value);
                        if ( this.countChanged != null) {
                            this.countChanged( this._count );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: count");
                    }
                    break;
                case "defId" :
                    if ( !terminal ) {
                        this._defId = haxe.lang.Runtime.toString(value);
                        if ( this.defIdChanged != null) {
                            this.defIdChanged( this._defId );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: defId");
                    }
                    break;
                case "trainingCount" :
                    if ( !terminal ) {
                        // A null value clears trainingCount and the event receives null. count and
                        // defId are converted without a null test.
                        this._trainingCount = value == null ? default(int?) : ((int?)haxe.lang.Runtime.toInt(value));
                        if ( this.trainingCountChanged != null) {
                            this.trainingCountChanged( this._trainingCount );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: trainingCount");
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
