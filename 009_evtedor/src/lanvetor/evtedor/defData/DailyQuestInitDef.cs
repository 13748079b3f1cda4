/*
 * Holds three strings, difficulty, questDefId and rewardId, read from a dynamic object. All three
 * are read unconditionally and converted with Runtime.toString, and nothing here checks that the
 * ids match any quest or reward definition.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class DailyQuestInitDef
	{
		protected string _difficulty;
		protected string _questDefId;
		protected string _rewardId;

		public DailyQuestInitDef(object value)
		{
			_difficulty = Runtime.toString(Runtime.getField(value, "difficulty", 1200508475, true));
			_questDefId = Runtime.toString(Runtime.getField(value, "questDefId", 1408550334, true));
			_rewardId = Runtime.toString(Runtime.getField(value, "rewardId", 443241770, true));
		}

		public string rewardId
		{
			get { return _get_rewardId(); }
		}

		public string questDefId
		{
			get { return _get_questDefId(); }
		}

		public string difficulty
		{
			get { return _get_difficulty(); }
		}

		protected string _get_difficulty()
		{
			return _difficulty;
		}

		protected string _get_questDefId()
		{
			return _questDefId;
		}

		protected string _get_rewardId()
		{
			return _rewardId;
		}
	}
}
