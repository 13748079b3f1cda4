/*
 * Describes one free-chest slot: a chest id string, an optional integer "next", and a nested
 * timeout description parsed by FreeChestsDef_timeoutType. The nested object is built eagerly in
 * the constructor, so the whole tree is parsed along with the slot.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class FreeChestsDef
	{
		public FreeChestsDef(object value) {
			this._chest = Runtime.toString(Runtime.getField(value, "chest", 1169598145, true));
			if (haxe.root.Reflect.hasField(value, "next")) {
				// Stays null when "next" is missing.
				this._next = Runtime.toInt(Runtime.getField(value, "next", 1224901875, true));
			}

			this._timeoutType = new FreeChestsDef_timeoutType(Runtime.getField(value, "timeoutType", 1995546107, true));
		}

		public FreeChestsDef_timeoutType timeoutType
		{
			get { return this._get_timeoutType(); }
		}

		public int? next
		{
			get { return this._get_next(); }
		}

		public string chest
		{
			get { return this._get_chest(); }
		}

		protected string _get_chest() {
			return this._chest;
		}

		protected int? _get_next() {
			return this._next;
		}

		protected FreeChestsDef_timeoutType _get_timeoutType() {
			return this._timeoutType;
		}

		protected string _chest;
		protected int? _next;
		protected FreeChestsDef_timeoutType _timeoutType;
	}
}
