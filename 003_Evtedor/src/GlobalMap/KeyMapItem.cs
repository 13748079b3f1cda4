/*
 * Models a key cell on the global map that follows the cell's state id: occupied, ruined,
 * repairing or idle. Each state change from the cell replaces the ticking strategy, creating a
 * repair timer only in the repairing state. It then raises StateChanged with the cell id and the
 * new state id. The repair time queries read from that strategy and return zero outside repair.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Models;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.GlobalMap
{
    public class KeyMapItem : GlobalMapItem
    {
        public const string OccupiedStateId = "occupied";
        public const string RuinedStateId = "ruined";
        public const string RepairingStateId = "repairing";
        public const string IdleStateId = "idle";

        private readonly GlobalMapCellKeyDef _def;
        private ITickingStateStrategy _tickingStateStrategy;

        public event Action<string, string> StateChanged;

        public ITickingStateStrategy TickingStateStrategy { get { return _tickingStateStrategy; } }

        public KeyMapItemState State { get; private set; }

        public GlobalMapCellKeyReward RepairReward { get { return _def.repairReward; } }

        public override string Name
        {
            get { return Locale.TryGet(_def.name); }
        }

        public KeyMapItem(KeyMapCell cell, ISharedLogic logic, DataCenter dataCenter, ITickScheduler tickScheduler) : base(cell, logic, dataCenter, tickScheduler)
        {
            // The cell's definition must be a key definition; any other type throws on this cast.
            _def = (GlobalMapCellKeyDef)_logic.Defs.globalMap.cells[CellId];
            cell.stateChanged += OnStateChanged;
            State = cell.state;
            // Builds the strategy for the starting state; StateChanged has no subscribers yet, so
            // nothing is raised here.
            OnStateChanged(State);
        }

        public int TotalRepairTime()
        {
            // Example: with repairTime 300 this returns 300 while repairing and 0 in every other
            // state.
            return State.id != RepairingStateId ? 0 : (int)_def.repairTime;
        }

        public int ElapsedRepairTime()
        {
            return !(_tickingStateStrategy is RepairStrategy) ? 0 : _tickingStateStrategy.GetElapsedTime();
        }

        public int RemainingRepairTime()
        {
            return !(_tickingStateStrategy is RepairStrategy) ? 0 : _tickingStateStrategy.GetRemainingTime();
        }

        /// <summary>
        /// spendReal is passed unchanged to the shared logic command, together with this cell's id.
        /// </summary>
        public void Repair(bool spendReal)
        {
            _logic.Commands.RepairKeyMapItem(CellId, spendReal);
        }

        private void DisposeTickStrategy()
        {
            if (_tickingStateStrategy != null)
            {
                _tickingStateStrategy.Dispose();
                _tickingStateStrategy = null;
            }
        }

        private void OnStateChanged(KeyMapItemState keyMapItemState)
        {
            State = keyMapItemState;

            // The previous strategy is disposed first, so at most one strategy is held at a time.
            DisposeTickStrategy();

            if (State.id == RepairingStateId)
            {
                _tickingStateStrategy = new RepairStrategy(this, _logic, _tickScheduler, (int)_def.repairTime);
            }

            if (StateChanged != null)
            {
                StateChanged(CellId, State.id);
            }
        }

        public override void Dispose()
        {
            DisposeTickStrategy();
            base.Dispose();
        }
    }
}
