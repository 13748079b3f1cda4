/*
 * Reads two optional fields from a dynamic object. Each one is copied only if hasField reports it,
 * so an absent field leaves its nullable at null rather than 0 or false.
 */
using System;

namespace lanvetor.evtedor.queries {
public class ReturnType_getMaxHeroLevel_reason {
	protected System.Nullable<int> _mercenaryCenter = default(System.Nullable<int>);
	protected System.Nullable<bool> _rarity = default(System.Nullable<bool>);
	public ReturnType_getMaxHeroLevel_reason(object value) {
		// A present mercenaryCenter is converted with toInt, so a reported 0 stays distinguishable
		// from no value.
		if (global::haxe.root.Reflect.hasField(value, "mercenaryCenter")) {
			_mercenaryCenter = ((System.Nullable<int>)(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "mercenaryCenter", 2047367787, true))) );
		}
		
		// A present rarity is converted with toBool, so a reported false differs from a missing
		// field.
		if (global::haxe.root.Reflect.hasField(value, "rarity")) {
			_rarity = ((System.Nullable<bool>)(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "rarity", 976735275, true))) );
		}
		
	}
	public System.Nullable<bool> rarity {
		get {
			return _get_rarity();
		}
	}
	
	public System.Nullable<int> mercenaryCenter {
		get {
			return _get_mercenaryCenter();
		}
	}
	protected System.Nullable<int> _get_mercenaryCenter() {
		return this._mercenaryCenter;
	}
	protected System.Nullable<bool> _get_rarity() {
		return this._rarity;
	}
}


}
