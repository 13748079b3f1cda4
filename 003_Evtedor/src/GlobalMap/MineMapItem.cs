/*
 * Models a mine cell whose level comes from the cell's mine level and follows its change event.
 * Its display name joins the localized mine type with the cell's own name.
 */
using Elravan.Common;
using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class MineMapItem : GlobalMapItem
    {
        public MineMapItem(MineMapCell cell, ISharedLogic logic, DataCenter dataCenter, ITickScheduler tickScheduler) : base(cell, logic, dataCenter, tickScheduler) {}

        protected override void InitLevel()
        {
            var mineMapCell = _cell as MineMapCell;
            Level = mineMapCell.mineLevel;
            mineMapCell.mineLevelChanged += OnMineLevelChanged;
        }

        private void OnMineLevelChanged(int? level)
        {
            Level = level;
            // Level is set before the event is raised, so listeners read the new value.
            InvokeLevelChanged();
        }

        public override string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(_cell.name))
                {
                    string res = Locale.TryGet(Def.prefabId);

                    // Example: localized "Mine" and cell name "North" give "Mine North" in an
                    // enemy location; elsewhere "Mine" is on one line and "North" on the next.
                    if (GameStateManager.GameState.IsEnemyLocation)
                    {
                        res += " ";
                    }
                    else
                    {
                        res += "\n";
                    }

                    res += _cell.name;

                    return res;
                }

                return Locale.TryGet(Def.prefabId);
            }
        }
    }
}
