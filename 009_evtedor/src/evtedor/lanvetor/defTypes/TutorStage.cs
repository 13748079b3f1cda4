/*
 * Reads one tutorial stage. It takes a required ordered array of TutorAction entries, plus
 * optional string args, two optional flags, an optional next-stage name and an optional integer
 * priority. Actions are built at once by passing each raw element to TutorAction. Each optional
 * field is assigned only when hasField finds it, so an absent one reads as null through its
 * property rather than as false, 0 or an empty map. Unlike TutorAction, whose args are keyed by
 * parsed integers, the stage's args keep their string keys.
 */
using System.Collections.Generic;
using haxe.lang;
using System;

namespace lanvetor.evtedor.defData
{

    public class TutorStage   {
        public     TutorStage(object value){
            global::lanvetor.evtedor.defData.TutorAction[] _actions1 = default(global::lanvetor.evtedor.defData.TutorAction[]);
            // actions has no presence check and is cast straight to a haxe Array, so a value of
            // another type makes the cast throw.
            global::haxe.root.Array _g = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "actions", 1731068925, true)) );
            int _g1 = _g.length;
            global::lanvetor.evtedor.defData.TutorAction[] _g2 = new global::lanvetor.evtedor.defData.TutorAction[_g1];
            // Filling from the last index keeps actions in source order. For two actions, index 1
            // is written first, then index 0.
            while (_g1 > 0) {
                _g2[((int) (_g1 - 1) )] = new global::lanvetor.evtedor.defData.TutorAction(_g.__get(((int) (_g1 - 1) )));
                _g1--;
            }
            _actions1 = _g2;
            this._actions = _actions1;
            // When args is missing, _args stays null; when it is present but empty it becomes an
            // empty dictionary, so callers can tell the two cases apart.
            if (global::haxe.root.Reflect.hasField(value, "args")) {
                global::System.Collections.Generic.Dictionary<string,string> _args1 = default(global::System.Collections.Generic.Dictionary<string,string>);
                object map = ( (object)(((object) (haxe.lang.Runtime.getField(value, "args", 1081380189, true)) )) );
                global::System.Collections.Generic.Dictionary<string,string> this3 = new global::System.Collections.Generic.Dictionary<string,string>();
                int _g3 = 0;
                global::haxe.root.Array _g4 = global::haxe.root.Reflect.fields(map);
                while (_g3 < _g4.length) {
                    string key = global::haxe.lang.Runtime.toString(_g4.__get(_g3));
                    ++_g3;
                    // Keys are the source field names unchanged, and values are converted to
                    // strings. Add throws ArgumentException on a repeated key.
                    this3.Add(key, haxe.lang.Runtime.toString(global::haxe.root.Reflect.@field(map, key)));
                }
                _args1 = this3;
                this._args = _args1;
            }
            // disableMellano and mainTutor are Nullable<bool>, so null means not given. Reading
            // .Value on an absent flag throws InvalidOperationException.
            if (global::haxe.root.Reflect.hasField(value, "disableMellano")) {
                this._disableMellano = ((global::System.Nullable<bool>) (((bool) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "disableMellano", 186775810, true)) )) ) );
            }
            if (global::haxe.root.Reflect.hasField(value, "mainTutor")) {
                this._mainTutor = ((global::System.Nullable<bool>) (((bool) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "mainTutor", 835547325, true)) )) ) );
            }
            // nextStage stays null when the field is absent.
            if (global::haxe.root.Reflect.hasField(value, "nextStage")) {
                this._nextStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "nextStage", 726697163, true));
            }
            // priority is null when not given, which is distinct from an explicit 0.
            if (global::haxe.root.Reflect.hasField(value, "priority")) {
                this._priority = ((global::System.Nullable<int>) (((int) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "priority", 993950564, true)) )) ) );
            }
        }
        public     global::System.Nullable<int> priority { get { return this._get_priority(); } }
        public     string nextStage { get { return this._get_nextStage(); } }
        public     global::System.Nullable<bool> mainTutor { get { return this._get_mainTutor(); } }
        public     global::System.Nullable<bool> disableMellano { get { return this._get_disableMellano(); } }
        public     global::System.Collections.Generic.Dictionary<string,string> args { get { return this._get_args(); } }
        public     global::lanvetor.evtedor.defData.TutorAction[] actions { get { return this._get_actions(); } }
        protected  global::lanvetor.evtedor.defData.TutorAction[] _actions;
        protected  global::System.Collections.Generic.Dictionary<string,string> _args;
        protected  global::System.Nullable<bool> _disableMellano;
        protected  global::System.Nullable<bool> _mainTutor;
        protected  string _nextStage;
        protected  global::System.Nullable<int> _priority;
        protected  global::lanvetor.evtedor.defData.TutorAction[] _get_actions(){
            return this._actions;
        }
        
        
        protected  global::System.Collections.Generic.Dictionary<string,string> _get_args(){
            return this._args;
        }
        
        
        protected  global::System.Nullable<bool> _get_disableMellano(){
            return this._disableMellano;
        }
        
        
        protected  global::System.Nullable<bool> _get_mainTutor(){
            return this._mainTutor;
        }
        
        
        protected  string _get_nextStage(){
            return this._nextStage;
        }
        
        
        protected  global::System.Nullable<int> _get_priority(){
            return this._priority;
        }
        
        
    }

}
