/*
 * Holds two optional timeout forms, a daily object and a plain timeout number, each parsed only if
 * its field is present. Nothing here requires exactly one, so both, one or neither may be set.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_FreeChestsDef_timeoutType
	{
		protected elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily _daily;
		/// <summary>
		/// Nullable double so that callers can tell an absent timeout (null) from a timeout of 0.
		/// </summary>
		protected double? _timeout;
		public elravan_macro__const_evtedor_FreeChestsDef_timeoutType(object value)
		{
			if (haxe.root.Reflect.hasField(value, "daily"))
			{
				this._daily = new evtedor.lanvetor.commonTypes.elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily(haxe.lang.Runtime.getField(value, "daily", 1417658329, true));
			}
			if (haxe.root.Reflect.hasField(value, "timeout"))
			{
				this._timeout = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "timeout", 1492589217, true));
			}
		}
		public double? timeout
		{
			get
			{
				return this._get_timeout();
			}
		}
		public elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily daily
		{
			get
			{
				return this._get_daily();
			}
		}
		protected elravan_macro__const_evtedor_FreeChestsDef_timeoutType_daily _get_daily()
		{
			return this._daily;
		}
		protected double? _get_timeout()
		{
			return this._timeout;
		}
	}
}
