namespace evtedor {
	/// <summary>
	/// Formatting helpers of the game's statistics records.
	/// </summary>
	public class Utils {
		/// <summary>
		/// A time zone offset in milliseconds as UTC+hh:mm, e.g. 10800000 gives "UTC+03:00".
		/// </summary>
		public static string formatTimeZone(int offset) {
			int minutes = global::System.Math.Abs(offset) / 60000;
			return "UTC" + (offset < 0 ? "-" : "+") + (minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
		}
	}
}
