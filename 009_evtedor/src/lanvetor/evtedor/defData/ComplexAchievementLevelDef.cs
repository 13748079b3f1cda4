/*
 * Extends AchievementLevelDef with a required condition, built as a ConditionDef from the
 * condition field of the same dynamic object the base reads.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class ComplexAchievementLevelDef : AchievementLevelDef
	{
		protected ConditionDef _condition;

		public ComplexAchievementLevelDef(object value) : base(value)
		{
			_condition = new ConditionDef(Runtime.getField(value, "condition", 2083776923, true));
		}

		public ConditionDef condition
		{
			get { return _get_condition(); }
		}

		protected ConditionDef _get_condition()
		{
			return _condition;
		}
	}
}
