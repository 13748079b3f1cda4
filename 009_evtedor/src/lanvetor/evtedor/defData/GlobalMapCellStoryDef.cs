/*
 * Adds an optional capture tutorial stage string to the base cell fields, left null when absent.
 * The city and key cell types build on this class.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GlobalMapCellStoryDef : GlobalMapCellDef
	{
		public GlobalMapCellStoryDef(object value) : base(value) {
			if (haxe.root.Reflect.hasField(value, "captureTutorialStage")) {
				this._captureTutorialStage = Runtime.toString(Runtime.getField(value, "captureTutorialStage", 903221722, true));
			}
		}

		public string captureTutorialStage
		{
			get { return this._get_captureTutorialStage(); }
		}

		protected string _get_captureTutorialStage() {
			return this._captureTutorialStage;
		}

		protected string _captureTutorialStage;
	}
}
