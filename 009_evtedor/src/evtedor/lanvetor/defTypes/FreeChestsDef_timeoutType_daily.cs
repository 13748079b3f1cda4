/*
 * Reads the daily timeout rule from a dynamic object: an integer count and a timeout number. Both
 * are read with no presence check, stored as non-nullable values and exposed unchanged.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class FreeChestsDef_timeoutType_daily {
		
		public FreeChestsDef_timeoutType_daily(object value){
			unchecked {
				{
					this._count = Runtime.toInt(Runtime.getField(value, "count", 1248019663, true));
				}
			}
			unchecked {
				{
					this._timeout = Runtime.toDouble(Runtime.getField(value, "timeout", 1492589217, true));
				}
			}
		}
		
		
		protected double _timeout;
		
		public double timeout {
			get {
				return this._get_timeout();
			}
		}
		
		
		protected int _count;
		
		public int count {
			get {
				return this._get_count();
			}
		}
		
		
		protected int _get_count(){
			unchecked {
				return this._count;
			}
		}
		
		
		protected double _get_timeout(){
			unchecked {
				return this._timeout;
			}
		}
	}
}
