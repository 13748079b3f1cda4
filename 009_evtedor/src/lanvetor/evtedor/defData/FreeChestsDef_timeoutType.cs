/*
 * Holds the two optional ways a free chest times out: a daily block and a plain numeric timeout.
 * Each is set only when its field exists, so either, both or neither may be null. The code does
 * not require exactly one of them.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class FreeChestsDef_timeoutType
	{
		public FreeChestsDef_timeoutType(object value) {
			if (haxe.root.Reflect.hasField(value, "daily")) {
				this._daily = new FreeChestsDef_timeoutType_daily(Runtime.getField(value, "daily", 1417658329, true));
			}

			if (haxe.root.Reflect.hasField(value, "timeout")) {
				this._timeout = Runtime.toDouble(Runtime.getField(value, "timeout", 1492589217, true));
			}
		}

		public double? timeout
		{
			get { return this._get_timeout(); }
		}

		public FreeChestsDef_timeoutType_daily daily
		{
			get { return this._get_daily(); }
		}

		protected FreeChestsDef_timeoutType_daily _get_daily() {
			return this._daily;
		}

		protected double? _get_timeout() {
			return this._timeout;
		}

		protected FreeChestsDef_timeoutType_daily _daily;
		protected double? _timeout;
	}
}
