/*
 * Defines one daily quest from a dynamic object: a required ConditionDef, an array of
 * DailyQuestLevelDef in source order, a required short description, an optional long description
 * and an integer weight. Only longDesc is guarded by Reflect.hasField; the other fields are read
 * unconditionally.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class DailyQuestDef
	{
		protected ConditionDef _condition;
		protected DailyQuestLevelDef[] _levels;
		protected string _longDesc;
		protected string _shortDesc;
		protected int _weight;

		public DailyQuestDef(object value)
		{
			_condition = new ConditionDef(Runtime.getField(value, "condition", 2083776923, true));
			// The levels field must be an Array. Each element becomes a DailyQuestLevelDef at the
			// same index.
			Array levelValues = (Array)Runtime.getField(value, "levels", 609205871, true);
			DailyQuestLevelDef[] levels = new DailyQuestLevelDef[levelValues.length];
			for (int index = levels.Length - 1; index >= 0; index--) {
				levels[index] = new DailyQuestLevelDef(levelValues.__get(index));
			}
			_levels = levels;
			// When longDesc is absent, its property returns null, while shortDesc below is
			// assigned unconditionally.
			if (Reflect.hasField(value, "longDesc")) {
				_longDesc = Runtime.toString(Runtime.getField(value, "longDesc", 534617581, true));
			}
			_shortDesc = Runtime.toString(Runtime.getField(value, "shortDesc", 321453293, true));
			// weight is truncated to int, so 2.5 becomes 2.
			_weight = (int)Runtime.getField_f(value, "weight", 27685240, true);
		}

		public int weight
		{
			get { return _get_weight(); }
		}

		public string shortDesc
		{
			get { return _get_shortDesc(); }
		}

		public string longDesc
		{
			get { return _get_longDesc(); }
		}

		public DailyQuestLevelDef[] levels
		{
			get { return _get_levels(); }
		}

		public ConditionDef condition
		{
			get { return _get_condition(); }
		}

		protected ConditionDef _get_condition()
		{
			return _condition;
		}

		protected DailyQuestLevelDef[] _get_levels()
		{
			return _levels;
		}

		protected string _get_longDesc()
		{
			return _longDesc;
		}

		protected string _get_shortDesc()
		{
			return _shortDesc;
		}

		protected int _get_weight()
		{
			return _weight;
		}
	}
}
