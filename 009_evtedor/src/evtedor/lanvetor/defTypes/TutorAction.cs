/*
 * Reads one tutorial action: an args map keyed by integers, plus the strings execute and name, all
 * read without presence checks. The source stores args as an object whose field names are strings.
 * Each name is therefore parsed into an int key, and each value is converted to a string.
 */
using System.Collections.Generic;
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{

    public class TutorAction   {
        public     TutorAction(object value){
            global::System.Collections.Generic.Dictionary<int,string> _args1 = default(global::System.Collections.Generic.Dictionary<int,string>);
            object map = ( (object)(((object) (haxe.lang.Runtime.getField(value, "args", 1081380189, true)) )) );
            global::System.Collections.Generic.Dictionary<int,string> this3 = new global::System.Collections.Generic.Dictionary<int,string>();
            int _g1 = 0;
            global::haxe.root.Array _g = global::haxe.root.Reflect.fields(map);
            while (_g1 < _g.length) {
                string key = global::haxe.lang.Runtime.toString(_g.__get(_g1));
                ++_g1;
                // Std.parseInt turns the field name into a number, so "2" becomes key 2. Two names
                // that parse to the same integer make Dictionary.Add throw ArgumentException.
                // Values are stored as strings whatever their source type.
                this3.Add(haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key)), haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(map, key)));
            }
            _args1 = this3;
            this._args = _args1;
            this._execute = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "execute", 1275922997, true));
            this._name = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "name", 1224700491, true));
        }
        public     string name { get { return this._get_name(); } }
        public     string execute { get { return this._get_execute(); } }
        public     global::System.Collections.Generic.Dictionary<int,string> args { get { return this._get_args(); } }
        protected  global::System.Collections.Generic.Dictionary<int,string> _args;
        protected  string _execute;
        protected  string _name;
        protected  global::System.Collections.Generic.Dictionary<int,string> _get_args(){
            return this._args;
        }
        
        
        protected  string _get_execute(){
            return this._execute;
        }
        
        
        protected  string _get_name(){
            return this._name;
        }
        
        
    }

}
