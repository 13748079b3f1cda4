/*
 * Reads damage and health from a dynamic result into ints once at construction, truncating any
 * fraction through the cast; both are exposed through read-only properties.
 */
namespace lanvetor.evtedor.queries {
public class ReturnType_calculateHeroStats {
	protected int _damage = 0;
	protected int _health = 0;
	public ReturnType_calculateHeroStats(object value) {
		_damage = (int)(global::haxe.lang.Runtime.getField_f(value, "damage", 501518447, true));
		_health = (int)(global::haxe.lang.Runtime.getField_f(value, "health", 2097555612, true));
	}
	
	public int health {
		get {
			return _get_health();
		}
	}
	protected int _get_health() {
		return this._health;
	}
	
	public int damage {
		get {
			return _get_damage();
		}
	}
	protected int _get_damage() {
		return this._damage;
	}
}


}
