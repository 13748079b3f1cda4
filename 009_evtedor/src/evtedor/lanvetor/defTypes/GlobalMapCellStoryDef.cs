/*
 * Extends the base map cell with an optional captureTutorialStage string and serves as the base of
 * the city and key cells.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GlobalMapCellStoryDef : global::evtedor.lanvetor.defTypes.GlobalMapCellDef {
		
		public GlobalMapCellStoryDef(object value) : base(value) {
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "captureTutorialStage")) {
						// When captureTutorialStage is absent, it stays null.
						this._captureTutorialStage = Runtime.toString(Runtime.getField(value, "captureTutorialStage", 903221722, true));
					}
				}
			}
		}
		
		
		protected string _captureTutorialStage;
		
		public string captureTutorialStage {
			get {
				return this._get_captureTutorialStage();
			}
		}
		
		
		protected string _get_captureTutorialStage(){
			unchecked {
				return this._captureTutorialStage;
			}
		}
	}
}
