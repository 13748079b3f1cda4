/*
 * Declares callbacks for a cell capture and for a battle end with its win flag, both keyed by cell
 * id.
 */
namespace evtedor.modules {
public interface IBattleResultChangeListener : global::haxe.lang.IHxObject {
	void cellCaptured(string cellId);
	
	void battleEnd(string cellId, bool win);
}
}
