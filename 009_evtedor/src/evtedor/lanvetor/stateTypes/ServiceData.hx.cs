/*
 * Represents a service message with three required members: a type string, an id string and a
 * ServiceData_data payload. The constructor reads all three without presence checks. Dispatch
 * handles one-segment paths only: it replaces the named member, raises its event and returns true.
 * Every deeper path throws, including one into data. Changes inside the payload therefore arrive
 * here as a whole new data value, or go to ServiceData_data's own Dispatch directly.
 */
using elravan;
using elravan.clientapi;
using evtedor.lanvetor.commonTypes;
using evtedor.lanvetor.stateTypes;
using System;
using System.Collections.Generic;


namespace evtedor.lanvetor.stateTypes {

    public class ServiceData : IDispatcher {

        public event Action<string> typeChanged;
        public event Action<string> idChanged;
        public event Action<evtedor.lanvetor.stateTypes.ServiceData_data> dataChanged;

        public string type => _get_type();
        public string id => _get_id();
        public evtedor.lanvetor.stateTypes.ServiceData_data data => _get_data();

        protected ServiceData_data _data;
        protected string _id;
        protected string _type;

        public ServiceData( object value ) : base() {

            this._data = new ServiceData_data(haxe.lang.Runtime.getField(value, "data", 1113806378, true));

            this._id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));

            this._type = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "type", 1292432058, true));

        }

        protected ServiceData_data _get_data() {

            return (this)._data;
        }


        protected string _get_id() {

            return (this)._id;
        }


        protected string _get_type() {

            return (this)._type;
        }


         public virtual bool Dispatch( Stack<string> path , object value ) {

            string hd = path.Pop();

            // After the pop, a non-zero Count means the path continues below hd. Every case in
            // this switch refuses that.
            bool terminal = path.Count > 0;

            switch( hd ) {
                case "data" :
                    if ( !terminal ) {
                        // The new payload object carries no subscribers. Listeners on the old
                        // payload's events must re-subscribe through dataChanged.
                        this._data = new ServiceData_data(value);
                        if ( this.dataChanged != null) {
                            this.dataChanged( this._data );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: data");
                    }
                    break;
                case "id" :
                    if ( !terminal ) {
                        // id and type are converted without the null test that optional fields in
                        // neighbouring types use.
                        this._id = haxe.lang.Runtime.toString(value);
                        if ( this.idChanged != null) {
                            this.idChanged( this._id );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: id");
                    }
                    break;
                case "type" :
                    if ( !terminal ) {
                        this._type = haxe.lang.Runtime.toString(value);
                        if ( this.typeChanged != null) {
                            this.typeChanged( this._type );
                        }

                    } else {
                        throw new Exception("Invalid change dispatch: type");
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
