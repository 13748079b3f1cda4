/*
 * Declares callbacks for items being added or removed, or changing level or state, with each
 * change passing the previous value, plus a parameterless rebuild.
 */
namespace evtedor.modules {
public interface IMapChangeListener : global::haxe.lang.IHxObject {
	void itemAdded(object item);
	
	void itemRemoved(object item);
	
	void itemLevelChanged(object item, int oldLevel);
	
	void itemStateChanged(object item, object oldState);
	
	void rebuild();
}
}
