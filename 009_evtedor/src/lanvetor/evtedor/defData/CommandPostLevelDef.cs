/*
 * Adds an integer energy value to the level data that MapItemLevelDef reads from the same dynamic
 * object.
 */
using haxe.lang;

namespace lanvetor.evtedor.defData
{
	public class CommandPostLevelDef : MapItemLevelDef
	{
		protected int _energy;

		public CommandPostLevelDef(object value) : base(value)
		{
			_energy = (int)Runtime.getField_f(value, "energy", 2067310792, true);
		}

		public int energy
		{
			get { return _get_energy(); }
		}

		protected int _get_energy()
		{
			return _energy;
		}
	}
}
