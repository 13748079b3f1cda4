/*
 * Reads a chest's limited-time settings. duration and startTime are kept as doubles and inboxIcon
 * as a string; each is read without a presence check and exposed read-only.
 */
namespace lanvetor.evtedor.defData {
	using haxe.lang;
	public class ChestLimitedDef : object {
		public    ChestLimitedDef(object value){
			unchecked {
				// Unlike BuffDef's duration, this duration is not cast to int, so a fractional
				// value such as 1.5 is kept as it is.
				this._duration = haxe.lang.Runtime.getField_f(value, ((string)("duration")), 344854356, true);
				this._inboxIcon = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, ((string)("inboxIcon")), 774327775, true));
				this._startTime = haxe.lang.Runtime.getField_f(value, ((string)("startTime")), 99632527, true);
			}
		}
		
		
		public   double startTime{
			get {
				return this._get_startTime();
			}
		}
		
		
		public   string inboxIcon{
			get {
				return this._get_inboxIcon();
			}
		}
		
		
		public   double duration{
			get {
				return this._get_duration();
			}
		}
		
		
		protected    double _get_duration(){
			unchecked {
				return this._duration;
			}
		}
		
		
		protected    string _get_inboxIcon(){
			unchecked {
				return this._inboxIcon;
			}
		}
		
		
		protected    double _get_startTime(){
			unchecked {
				return this._startTime;
			}
		}
		
		
		protected   double _duration;
		
		protected   string _inboxIcon;
		
		protected   double _startTime;
	}
}
