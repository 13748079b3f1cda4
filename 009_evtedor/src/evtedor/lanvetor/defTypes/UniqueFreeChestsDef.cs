/*
 * Reads a free-chest entry: a required chest id and dailySession count. The optional desc and
 * hidesChest strings stay null when their fields are missing.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
    public class UniqueFreeChestsDef   {
        public     UniqueFreeChestsDef(object value){
            this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
            // dailySession is truncated from the double returned by getField_f, so 3.7 becomes 3.
            this._dailySession = ((int) (haxe.lang.Runtime.getField_f(value, "dailySession", 1228020861, true)) );
            // The optional strings are assigned only under a hasField check, so null through the
            // property means the source had no such field.
            if (global::haxe.root.Reflect.hasField(value, "desc")) {
                this._desc = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "desc", 1114005073, true));
            }
            if (global::haxe.root.Reflect.hasField(value, "hidesChest")) {
                this._hidesChest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "hidesChest", 920635280, true));
            }
        }
        public     string hidesChest { get { return this._get_hidesChest(); } }
        public     string desc { get { return this._get_desc(); } }
        public     int dailySession { get { return this._get_dailySession(); } }
        public     string chest { get { return this._get_chest(); } }
        protected  string _chest;
        protected  int _dailySession;
        protected  string _desc;
        protected  string _hidesChest;
        protected  string _get_chest(){
            return this._chest;
        }
        
        
        protected  int _get_dailySession(){
            return this._dailySession;
        }
        
        
        protected  string _get_desc(){
            return this._desc;
        }
        
        
        protected  string _get_hidesChest(){
            return this._hidesChest;
        }
        
        
    }

}
