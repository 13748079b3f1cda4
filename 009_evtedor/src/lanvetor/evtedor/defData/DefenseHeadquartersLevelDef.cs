/*
 * Adds an integer damage value to the level data read by the base constructor. The double from
 * getField_f is truncated, so 7.9 becomes 7.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class DefenseHeadquartersLevelDef : HeadquartersLevelDef
	{
		public DefenseHeadquartersLevelDef(object value) : base(value) {
			this._damage = (int) Runtime.getField_f(value, "damage", 501518447, true);
		}

		public int damage
		{
			get { return this._get_damage(); }
		}

		protected int _get_damage() {
			return this._damage;
		}

		protected int _damage;
	}
}
