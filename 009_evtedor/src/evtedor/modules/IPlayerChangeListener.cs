/*
 * Declares a single callback, levelChanged, which receives an integer level.
 */
namespace evtedor.modules {
public interface IPlayerChangeListener : global::haxe.lang.IHxObject {
	void levelChanged(int level);
}
}
