/*
 * Evaluates unlock restrictions against the headquarters, player and academy levels and the global
 * map's open cells, and keeps a list of watched restrictions. WatchRestriction appends an entry to
 * a linked list. When the player level or headquarters level changes, CheckEntries tests every
 * entry again, raises Satisfied for each one that now passes and removes it. Entries remove
 * themselves from the shared list on Dispose, so the list holds only pending watches.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    using Evtedor.GlobalMap;

    using lanvetor.evtedor.defData;

    public class RestrictionManager : IDisposable
    {
        private readonly PlayerModel _playerModel;
        private readonly MapModel _mapModel;
        private readonly GlobalMapModel _globalMapModel;

        private readonly LinkedList<RestrictionEntry> _entries = new LinkedList<RestrictionEntry>();

        public RestrictionManager(PlayerModel playerModel, MapModel mapModel, GlobalMapModel globalMapModel)
        {
            this._globalMapModel = globalMapModel;
            this._playerModel = playerModel;
            this._mapModel = mapModel;

            this._playerModel.LevelChanged += this.OnPlayerLevelChanged;
            this._mapModel.HeadquartersLevelChanged += this.OnHeadquartersLevelChanged;
        }

        /// <summary>
        /// Checks headquarters, player and academy levels only; open cells are checked only by the
        /// overload that reports flags. A null restriction always passes.
        /// </summary>
        public bool IsRestrictionSatisfied(RestrictionsDef restriction)
        {
            if (restriction == null)
            {
                return true;
            }

            return this.CheckHeadquartersLevel(restriction) && this.CheckPlayerLevel(restriction) && this.CheckAcademyLevel(restriction);
        }

        /// <summary>
        /// Runs every check without short-circuiting, so unsatisfied collects all failed parts,
        /// such as HeadquartersLevel | PlayerLevel when both are too low.
        /// </summary>
        public bool IsRestrictionSatisfied(RestrictionsDef restriction, out RestrictionFlags unsatisfied)
        {
            unsatisfied = RestrictionFlags.None;
            if (restriction == null)
            {
                return true;
            }

            if (!this.CheckHeadquartersLevel(restriction))
            {
                unsatisfied |= RestrictionFlags.HeadquartersLevel;
            }

            if (!this.CheckPlayerLevel(restriction))
            {
                unsatisfied |= RestrictionFlags.PlayerLevel;
            }
            if (!this.CheckAcademyLevel(restriction))
            {
                unsatisfied |= RestrictionFlags.AcademyLevel;
            }
            if (!this.CheckOpenCell(restriction))
            {
                unsatisfied |= RestrictionFlags.OpenCell;
            }

            return unsatisfied == RestrictionFlags.None;
        }

        /// <summary>
        /// A null requirement passes; otherwise the current level must be at least the required
        /// one, so HQ 5 meets a requirement of 5 but HQ 4 does not.
        /// </summary>
        private bool CheckHeadquartersLevel(RestrictionsDef restriction)
        {
            if (restriction.headquarterLevel != null && this._mapModel.HeadquartersLevel < restriction.headquarterLevel.Value)
            {
                return false;
            }

            return true;
        }

        private bool CheckPlayerLevel(RestrictionsDef restriction)
        {
            if (restriction.playerLevel != null && this._playerModel.Level < restriction.playerLevel.Value)
            {
                return false;
            }

            return true;
        }

        private bool CheckAcademyLevel(RestrictionsDef restriction)
        {
            if (restriction.academyLevel != null && this._mapModel.GetAcademyLevel() < restriction.academyLevel.Value)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The cell must be open, and when a state id is also required, the open cell's current
        /// state must match it.
        /// </summary>
        private bool CheckOpenCell(RestrictionsDef restriction)
        {
            if (restriction == null || restriction.openCell == null)
            {
                return true;
            }

            if (!this._globalMapModel.IsCellOpen(restriction.openCell.id))
            {
                return false;
            }

            if (restriction.openCell.state != null && restriction.openCell.state != ((KeyMapItem)this._globalMapModel.GetOpenCell(restriction.openCell.id)).State.id)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The entry is not tested here. Satisfied fires only on a later player or headquarters
        /// level change, even if the restriction already holds, and disposing the returned entry
        /// stops the watch.
        /// </summary>
        public IRestrictionEntry WatchRestriction(RestrictionsDef restriction)
        {
            var entry = new RestrictionEntry(restriction, this._entries);
            this._entries.AddLast(entry);
            return entry;
        }

        public void Dispose()
        {
            this._playerModel.LevelChanged -= this.OnPlayerLevelChanged;
            this._mapModel.HeadquartersLevelChanged -= this.OnHeadquartersLevelChanged;

            // Iterates a copy because each entry's Dispose removes it from _entries.
            foreach (RestrictionEntry entry in new List<RestrictionEntry>(this._entries))
            {
                entry.Dispose();
            }
        }

        /// <summary>
        /// Uses the overload without the open-cell check, so a cell requirement does not hold back
        /// Satisfied here. Next is read before the node is handled because Dispose unlinks the
        /// current node.
        /// </summary>
        private void CheckEntries()
        {
            LinkedListNode<RestrictionEntry> node = this._entries.First;
            while (node != null)
            {
                LinkedListNode<RestrictionEntry> nextNode = node.Next;

                RestrictionEntry entry = node.Value;
                if (this.IsRestrictionSatisfied(entry.Def))
                {
                    entry.DispatchSatisfied();
                    entry.Dispose();
                }

                node = nextNode;
            }
        }

        private void OnPlayerLevelChanged(int level)
        {
            this.CheckEntries();
        }

        private void OnHeadquartersLevelChanged(int level)
        {
            this.CheckEntries();
        }

        /// <summary>
        /// A pending watch. Dispose clears its handlers and unlinks it from the manager's list;
        /// LinkedList.Remove returns false without error if the entry is already gone, so disposing
        /// twice does no harm.
        /// </summary>
        private class RestrictionEntry : IDisposable, IRestrictionEntry
        {
            public readonly RestrictionsDef Def;

            private readonly LinkedList<RestrictionEntry> _container;

            public RestrictionEntry(RestrictionsDef def, LinkedList<RestrictionEntry> container)
            {
                this.Def = def;
                this._container = container;
            }

            public event Action Satisfied;

            public void DispatchSatisfied()
            {
                if (this.Satisfied != null)
                {
                    this.Satisfied();
                }
            }

            public void Dispose()
            {
                this.Satisfied = null;
                this._container.Remove(this);
            }
        }
    }
}
