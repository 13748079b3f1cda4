/*
 * Holds a gold tribute's integer limit and rate. Each is read via getField_f and truncated by the
 * cast, so a rate of 5.9 becomes 5.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class GoldTribute
	{
		public GoldTribute(object value) {
			this._limit = (int) Runtime.getField_f(value, "limit", 1963007803, true);
			this._rate = (int) Runtime.getField_f(value, "rate", 1269060320, true);
		}

		public int rate
		{
			get { return this._get_rate(); }
		}

		public int limit
		{
			get { return this._get_limit(); }
		}

		protected int _get_limit() {
			return this._limit;
		}

		protected int _get_rate() {
			return this._rate;
		}

		protected int _limit;
		protected int _rate;
	}
}
