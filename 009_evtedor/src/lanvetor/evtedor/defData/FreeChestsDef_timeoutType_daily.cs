/*
 * Holds the daily timeout settings, an integer count and a double timeout, both read without
 * presence checks. The count comes from getField_f and is truncated, so 3.9 becomes 3.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class FreeChestsDef_timeoutType_daily
	{
		public FreeChestsDef_timeoutType_daily(object value) {
			this._count = (int) Runtime.getField_f(value, "count", 1248019663, true);
			this._timeout = Runtime.getField_f(value, "timeout", 1492589217, true);
		}

		public double timeout
		{
			get { return this._get_timeout(); }
		}

		public int count
		{
			get { return this._get_count(); }
		}

		protected int _get_count() {
			return this._count;
		}

		protected double _get_timeout() {
			return this._timeout;
		}

		protected int _count;
		protected double _timeout;
	}
}
