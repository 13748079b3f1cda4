/*
 * Holds two integers read from a dynamic object for one player level: attack cost and experience.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class PlayerLevelDef {
		public PlayerLevelDef(object value) {
			// Both values are read as floating values and truncated toward zero by the int cast,
			// so 7.5 gives 7.
			this._attackCost = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "attackCost", 2079025717, true)) ) );
			this._exp = ( ((int) (global::haxe.lang.Runtime.getField_f(((object) (value) ), "exp", 5049501, true)) ) );
		}
		
		protected int _attackCost;
		
		protected int _exp;
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		public int attackCost {
			get {
				return this._get_attackCost();
			}
		}
		
		protected int _get_exp() {
			return this._exp;
		}
		
		
		protected int _get_attackCost() {
			return this._attackCost;
		}
		
		
	}
}
