/*
 * Holds the optional parts of a capture-cell criterion: id, type and useUnitDefId strings plus the
 * nullable flags noHeroLoss and player. Each is read only when present, so the source may carry
 * any subset and the rest stay null.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ConditionDef_captureCell
	{
		protected string _id;
		/// <summary>
		/// Nullable flags keep three states: null when the field was missing, otherwise the result
		/// of Runtime.toBool.
		/// </summary>
		protected bool? _noHeroLoss;
		protected bool? _player;
		protected string _type;
		protected string _useUnitDefId;

		public ConditionDef_captureCell(object value)
		{
			if (Reflect.hasField(value, "id")) {
				_id = Runtime.toString(Runtime.getField(value, "id", 23515, true));
			}
			if (Reflect.hasField(value, "noHeroLoss")) {
				_noHeroLoss = Runtime.toBool(Runtime.getField(value, "noHeroLoss", 1166956638, true));
			}
			if (Reflect.hasField(value, "player")) {
				_player = Runtime.toBool(Runtime.getField(value, "player", 934865761, true));
			}
			if (Reflect.hasField(value, "type")) {
				_type = Runtime.toString(Runtime.getField(value, "type", 1292432058, true));
			}
			if (Reflect.hasField(value, "useUnitDefId")) {
				_useUnitDefId = Runtime.toString(Runtime.getField(value, "useUnitDefId", 1168158357, true));
			}
		}

		public string useUnitDefId
		{
			get { return _get_useUnitDefId(); }
		}

		public string type
		{
			get { return _get_type(); }
		}

		public bool? player
		{
			get { return _get_player(); }
		}

		public bool? noHeroLoss
		{
			get { return _get_noHeroLoss(); }
		}

		public string id
		{
			get { return _get_id(); }
		}

		protected string _get_id()
		{
			return _id;
		}

		protected bool? _get_noHeroLoss()
		{
			return _noHeroLoss;
		}

		protected bool? _get_player()
		{
			return _player;
		}

		protected string _get_type()
		{
			return _type;
		}

		protected string _get_useUnitDefId()
		{
			return _useUnitDefId;
		}
	}
}
