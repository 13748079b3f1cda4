/*
 * Converts one dynamic pack object into typed data: description, title and icon strings, an array
 * of ClanPerkGradeDef and two arrays of pack id strings. All conversion happens once in the
 * constructor. After that, the public properties only return the stored values through protected
 * getters.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ClanPerksPackDef
	{
		protected string _description;
		protected ClanPerkGradeDef[] _grades;
		protected string _icon;
		protected string[] _nextPackIds;
		protected string[] _prevPackIds;
		protected string _title;

		public ClanPerksPackDef(object value)
		{
			_description = Runtime.toString(Runtime.getField(value, "description", 1595738364, true));
			// The grades field must hold an Array; any other non-null object makes the cast throw.
			// Each element is passed to ClanPerkGradeDef as is. Filling from the last index down
			// still keeps source order: element 0 lands in grades[0].
			Array gradeValues = (Array)Runtime.getField(value, "grades", 316291004, true);
			ClanPerkGradeDef[] grades = new ClanPerkGradeDef[gradeValues.length];
			for (int index = grades.Length - 1; index >= 0; index--) {
				grades[index] = new ClanPerkGradeDef(gradeValues.__get(index));
			}
			_grades = grades;
			_icon = Runtime.toString(Runtime.getField(value, "icon", 1169352569, true));
			// Next and previous ids are kept as plain strings converted with Runtime.toString, and
			// nothing here checks that they name existing packs.
			Array nextValues = (Array)Runtime.getField(value, "nextPackIds", 401107500, true);
			string[] nextPackIds = new string[nextValues.length];
			for (int index = nextPackIds.Length - 1; index >= 0; index--) {
				nextPackIds[index] = Runtime.toString(nextValues.__get(index));
			}
			_nextPackIds = nextPackIds;
			Array prevValues = (Array)Runtime.getField(value, "prevPackIds", 669478956, true);
			string[] prevPackIds = new string[prevValues.length];
			for (int index = prevPackIds.Length - 1; index >= 0; index--) {
				prevPackIds[index] = Runtime.toString(prevValues.__get(index));
			}
			_prevPackIds = prevPackIds;
			_title = Runtime.toString(Runtime.getField(value, "title", 272307608, true));
		}

		public string title
		{
			get { return _get_title(); }
		}

		public string[] prevPackIds
		{
			get { return _get_prevPackIds(); }
		}

		public string[] nextPackIds
		{
			get { return _get_nextPackIds(); }
		}

		public string icon
		{
			get { return _get_icon(); }
		}

		/// <summary>
		/// Returns the stored array itself, not a copy, so a change made by one caller is seen by
		/// every other reader of this pack.
		/// </summary>
		public ClanPerkGradeDef[] grades
		{
			get { return _get_grades(); }
		}

		public string description
		{
			get { return _get_description(); }
		}

		protected string _get_description()
		{
			return _description;
		}

		protected ClanPerkGradeDef[] _get_grades()
		{
			return _grades;
		}

		protected string _get_icon()
		{
			return _icon;
		}

		protected string[] _get_nextPackIds()
		{
			return _nextPackIds;
		}

		protected string[] _get_prevPackIds()
		{
			return _prevPackIds;
		}

		protected string _get_title()
		{
			return _title;
		}
	}
}
