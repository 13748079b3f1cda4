/*
 * Wraps a dynamic result as an integer level and a nested reason. The reason field is handed to
 * ReturnType_getMaxHeroLevel_reason, whose optional fields stay null when absent.
 */
namespace lanvetor.evtedor.queries {
public class ReturnType_getMaxHeroLevel {
	protected int _level = 0;
	protected ReturnType_getMaxHeroLevel_reason _reason;
	public ReturnType_getMaxHeroLevel(object value) {
		_level = (int)(global::haxe.lang.Runtime.getField_f(value, "level", 1919096196, true));
		_reason = new ReturnType_getMaxHeroLevel_reason(global::haxe.lang.Runtime.getField(value, "reason", 2090667972, true));
	}
	public ReturnType_getMaxHeroLevel_reason reason {
		get {
			return _get_reason();
		}
	}
	
	public int level {
		get {
			return _get_level();
		}
	}
	protected int _get_level() {
		return this._level;
	}
	protected ReturnType_getMaxHeroLevel_reason _get_reason() {
		return this._reason;
	}
}


}
