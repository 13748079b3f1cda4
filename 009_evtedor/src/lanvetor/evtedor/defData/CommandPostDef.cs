/*
 * Specialises MapItemDef so that its level list is built from CommandPostLevelDef objects.
 */
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class CommandPostDef : MapItemDef
	{
		public CommandPostDef(object value) : base(value)
		{
		}

		protected override MapItemLevelDef[] _init_levels(object value)
		{
			// The argument is cast straight to Array, so it must be the level list itself and not
			// its enclosing object. Element order is kept.
			Array levelValues = (Array)value;
			CommandPostLevelDef[] levels = new CommandPostLevelDef[levelValues.length];
			for (int index = levels.Length - 1; index >= 0; index--) {
				levels[index] = new CommandPostLevelDef(levelValues.__get(index));
			}
			return levels;
		}
	}
}
