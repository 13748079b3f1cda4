/*
 * Holds the optional parts of a battle-win criterion: a nullable level and the nullable flags
 * noLoss and player, each read only when the source object has that field.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ConditionDef_winBattle
	{
		protected int? _level;
		protected bool? _noLoss;
		protected bool? _player;

		public ConditionDef_winBattle(object value)
		{
			if (Reflect.hasField(value, "level")) {
				// level goes through Runtime.toInt into an int? and stays null when absent, so a
				// level of 0 stays distinct from no level.
				_level = Runtime.toInt(Runtime.getField(value, "level", 1919096196, true));
			}
			if (Reflect.hasField(value, "noLoss")) {
				_noLoss = Runtime.toBool(Runtime.getField(value, "noLoss", 390916804, true));
			}
			if (Reflect.hasField(value, "player")) {
				_player = Runtime.toBool(Runtime.getField(value, "player", 934865761, true));
			}
		}

		public bool? player
		{
			get { return _get_player(); }
		}

		public bool? noLoss
		{
			get { return _get_noLoss(); }
		}

		public int? level
		{
			get { return _get_level(); }
		}

		protected int? _get_level()
		{
			return _level;
		}

		protected bool? _get_noLoss()
		{
			return _noLoss;
		}

		protected bool? _get_player()
		{
			return _player;
		}
	}
}
