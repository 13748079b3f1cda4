/*
 * Reads a free-chest timeout rule with two optional parts: a daily object, wrapped in
 * FreeChestsDef_timeoutType_daily, and a plain timeout number stored as a nullable double.
 */
using haxe.lang;
namespace evtedor.lanvetor.defTypes{
	public class FreeChestsDef_timeoutType {
		
		public FreeChestsDef_timeoutType(object value){
			unchecked {
				{
					// Either part may be absent, so daily can be null and timeout can return null.
					// The two are read independently, so both can also be set at once.
					if (haxe.root.Reflect.hasField(value, "daily")) {
						this._daily = new global::evtedor.lanvetor.defTypes.FreeChestsDef_timeoutType_daily(Runtime.getField(value, "daily", 1417658329, true));
					}
				}
			}
			unchecked {
				{
					if (haxe.root.Reflect.hasField(value, "timeout")) {
						this._timeout = Runtime.toDouble(Runtime.getField(value, "timeout", 1492589217, true));
					}
				}
			}
		}
		
		
		protected double? _timeout;
		
		public double? timeout {
			get {
				return this._get_timeout();
			}
		}
		
		
		protected FreeChestsDef_timeoutType_daily _daily;
		
		public FreeChestsDef_timeoutType_daily daily {
			get {
				return this._get_daily();
			}
		}
		
		
		protected FreeChestsDef_timeoutType_daily _get_daily(){
			unchecked {
				return this._daily;
			}
		}
		
		
		protected double? _get_timeout(){
			unchecked {
				// A stored 0.0 is returned as 0.0; only an unread timeout gives null.
				return  ( ( ( this._timeout == null || default(double?).Equals(this._timeout) )) ? (( global::System.Nullable<double> )default(global::System.Nullable<double>) ) : (( global::System.Nullable<double> )(this._timeout) )) ;
			}
		}
	}
}
