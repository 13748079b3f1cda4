/*
 * Reads a free-chest entry made of a required chest string, an optional next integer and a
 * required timeoutType object, which its own class parses.
 */
namespace evtedor.lanvetor.commonTypes
{
	public class elravan_macro__const_evtedor_FreeChestsDef
	{
		protected string _chest;
		/// <summary>
		/// Nullable so that a missing next field stays null instead of reading as 0.
		/// </summary>
		protected int? _next;
		protected elravan_macro__const_evtedor_FreeChestsDef_timeoutType _timeoutType;
		public elravan_macro__const_evtedor_FreeChestsDef(object value)
		{
			this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
			// next is converted with Runtime.toInt from the raw field instead of the double
			// getter, and only when hasField reports it present.
			if (haxe.root.Reflect.hasField(value, "next"))
			{
				this._next = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "next", 1224901875, true));
			}
			this._timeoutType = new evtedor.lanvetor.commonTypes.elravan_macro__const_evtedor_FreeChestsDef_timeoutType(haxe.lang.Runtime.getField(value, "timeoutType", 1995546107, true));
		}
		public elravan_macro__const_evtedor_FreeChestsDef_timeoutType timeoutType
		{
			get
			{
				return this._get_timeoutType();
			}
		}
		public int? next
		{
			get
			{
				return this._get_next();
			}
		}
		public string chest
		{
			get
			{
				return this._get_chest();
			}
		}
		protected string _get_chest()
		{
			return this._chest;
		}
		protected int? _get_next()
		{
			return this._next;
		}
		protected elravan_macro__const_evtedor_FreeChestsDef_timeoutType _get_timeoutType()
		{
			return this._timeoutType;
		}
	}
}
