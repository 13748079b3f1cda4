/*
 * Holds a single maxWinrate value, read from value as a double with no rounding or range check and
 * exposed read-only through a protected getter.
 */
namespace evtedor.lanvetor.defTypes {
	using haxe.lang;
	public class CohortWinrateDef : object {
		public    CohortWinrateDef(object value){
			unchecked {
				this._maxWinrate = haxe.lang.Runtime.getField_f(value, ((string)("maxWinrate")), 1540338360, true);
			}
		}
		
		
		public   double maxWinrate{
			get {
				return this._get_maxWinrate();
			}
		}
		
		
		protected    double _get_maxWinrate(){
			unchecked {
				return this._maxWinrate;
			}
		}
		
		
		protected   double _maxWinrate;
	}
}
