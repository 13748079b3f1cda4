/*
 * Reads two required integers, limit and rate, from a dynamic object with Runtime.toInt and
 * exposes them through read-only properties; neither has a missing state.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class GoldTribute {
		
		public GoldTribute(object value){
			unchecked {
				{
					// limit is read before rate; neither has a hasField guard.
					this._limit = Runtime.toInt(Runtime.getField(value, "limit", 1963007803, true));
				}
			}
			unchecked {
				{
					this._rate = Runtime.toInt(Runtime.getField(value, "rate", 1269060320, true));
				}
			}
		}
		
		
		protected int _rate;
		
		public int rate {
			get {
				return this._get_rate();
			}
		}
		
		
		protected int _limit;
		
		public int limit {
			get {
				return this._get_limit();
			}
		}
		
		
		protected int _get_limit(){
			unchecked {
				return this._limit;
			}
		}
		
		
		protected int _get_rate(){
			unchecked {
				return this._rate;
			}
		}
	}
}
