/*
 * Holds two integers, cohortChange and weight, read from a dynamic object and exposed through
 * read-only properties.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class CohortSelectionSettingDef
	{
		protected int _cohortChange;
		protected int _weight;

		public CohortSelectionSettingDef(object value)
		{
			// The numeric value is cast to int, which truncates toward zero: 2.9 becomes 2 and
			// -1.5 becomes -1.
			_cohortChange = (int)Runtime.getField_f(value, "cohortChange", 513590917, true);
			_weight = (int)Runtime.getField_f(value, "weight", 27685240, true);
		}

		public int weight
		{
			get { return _get_weight(); }
		}

		public int cohortChange
		{
			get { return _get_cohortChange(); }
		}

		protected int _get_cohortChange()
		{
			return _cohortChange;
		}

		protected int _get_weight()
		{
			return _weight;
		}
	}
}
