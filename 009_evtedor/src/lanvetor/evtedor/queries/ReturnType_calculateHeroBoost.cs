/*
 * Wraps a dynamic result as three read-only integers, gold cost, new experience and new level.
 * Each is read once in the constructor as a number and then truncated by an int cast.
 */
namespace lanvetor.evtedor.queries {
public class ReturnType_calculateHeroBoost {
	protected int _goldCost = 0;
	protected int _newExp = 0;
	protected int _newLevel = 0;
	public ReturnType_calculateHeroBoost(object value) {
		// A fractional value such as 10.5 is cut to 10 by the cast.
		_goldCost = (int)(global::haxe.lang.Runtime.getField_f(value, "goldCost", 2052410637, true));
		_newExp = (int)(global::haxe.lang.Runtime.getField_f(value, "newExp", 1905750045, true));
		_newLevel = (int)(global::haxe.lang.Runtime.getField_f(value, "newLevel", 363682052, true));
	}
	
	public int newLevel {
		get {
			return _get_newLevel();
		}
	}
	protected int _get_newLevel() {
		return this._newLevel;
	}
	
	public int newExp {
		get {
			return _get_newExp();
		}
	}
	protected int _get_newExp() {
		return this._newExp;
	}
	
	public int goldCost {
		get {
			return _get_goldCost();
		}
	}
	protected int _get_goldCost() {
		return this._goldCost;
	}
}


}
