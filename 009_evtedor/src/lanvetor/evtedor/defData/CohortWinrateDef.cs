/*
 * Wraps a single double, maxWinrate, read once from a dynamic object and exposed read-only. Unlike
 * the integer fields in other defs, it keeps any fraction.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class CohortWinrateDef
	{
		protected double _maxWinrate;

		public CohortWinrateDef(object value)
		{
			_maxWinrate = Runtime.getField_f(value, "maxWinrate", 1540338360, true);
		}

		public double maxWinrate
		{
			get { return _get_maxWinrate(); }
		}

		protected double _get_maxWinrate()
		{
			return _maxWinrate;
		}
	}
}
