/*
 * Reads a required count and timeout from a dynamic object; the values are fixed once constructed.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily
	{
		protected int _count;
		protected double _timeout;
		public elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily(object value)
		{
			// count is truncated from the double getter while timeout keeps the double unchanged,
			// so a count of 2.5 becomes 2.
			this._count = (int)haxe.lang.Runtime.getField_f(value, "count", 1248019663, true);
			this._timeout = haxe.lang.Runtime.getField_f(value, "timeout", 1492589217, true);
		}
		public double timeout
		{
			get
			{
				return this._get_timeout();
			}
		}
		public int count
		{
			get
			{
				return this._get_count();
			}
		}
		protected int _get_count()
		{
			return this._count;
		}
		protected double _get_timeout()
		{
			return this._timeout;
		}
	}
}
