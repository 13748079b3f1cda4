/*
 * Turns a dynamic result object into a typed count and a cost map from string keys to int amounts.
 * Both are set once in the constructor and exposed through read-only properties, with no change
 * dispatch.
 */
using System;

namespace lanvetor.evtedor.queries {
using System.Collections.Generic;
public class ReturnType_calculateClanWarUnitRecruit {
	protected Dictionary<string, int> _cost;
	protected int _count = 0;
	public ReturnType_calculateClanWarUnitRecruit(object value) {
		_cost = default(Dictionary<string, int>);
		{
			object _this = global::haxe.lang.Runtime.getField(value, "cost", 1103412813, true);
			Dictionary<string, int> _this1 = new Dictionary<string, int>();
			int _g = 0;
			// Copies every field name of the cost object into the dictionary, converting each
			// value with toInt; Dictionary.Add throws on a repeated key.
			global::haxe.root.Array _g1 = global::haxe.root.Reflect.fields(_this);
			while (( _g < _g1.length )) {
				string key = ((string) (global::haxe.lang.Runtime.toString(_g1.__get(_g))) );
				_g = ( _g + 1 );
				_this1.Add(key, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(_this, ((string) (key) ))));
			}
			
			this._cost = _this1;
		}
		
		// Count is read as a double and truncated by the int cast, so 5.8 becomes 5.
		_count = (int)(global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true));
	}
	
	public int count {
		get {
			return _get_count();
		}
	}
	protected int _get_count() {
		return this._count;
	}
	public Dictionary<string, int> cost {
		get {
			return _get_cost();
		}
	}
	protected Dictionary<string, int> _get_cost() {
		return this._cost;
	}
}


}
