/*
 * Keeps a local copy of the player's unit, action and mine research entries and answers level and
 * upgrade-state queries from it. Nothing is loaded until the shared logic raises DataInited.
 * OnDataInited then snapshots each of the three collections and subscribes to their replacement
 * events, and each Set method subscribes to per-item changes. OnResearchItemLevelChanged writes
 * each item change into the matching dictionary before raising UnitChanged, ActionChanged or
 * MineChanged. Upgrade queries and the speed-up, abort and finish commands all look for the entry
 * whose stateId equals UpgradeState, checking units, then actions, then mines.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using elravan.clientapi;

    using Evtedor.Gui;
    using Evtedor.SharedLogic;

    using lanvetor;
    using lanvetor.evtedor.defData;
    using lanvetor.evtedor.gameData;

    public class ResearchModel
    {
        /// <summary>
        /// Values of ResearchItem.stateId; an entry counts as upgrading when its stateId equals
        /// UpgradeState.
        /// </summary>
        public const string IdleState = "idle";
        public const string UpgradeState = "upgrade";

        private readonly ISharedLogic _logic;

        public event Action<string, ResearchItem> ActionChanged; 

        public event Action<string, ResearchItem> UnitChanged;

        public event Action<string, ResearchItem> MineChanged;

        /// <summary>
        /// Per-category snapshots keyed by def id. They start empty, so until DataInited fires
        /// every level getter returns 0 and every upgrade query finds nothing.
        /// </summary>
        private Dictionary<string, ResearchItem> _units = new Dictionary<string, ResearchItem>();
        private Dictionary<string, ResearchItem> _actions = new Dictionary<string, ResearchItem>();
        private Dictionary<string, ResearchItem> _mines = new Dictionary<string, ResearchItem>();

        /// <summary>
        /// Restriction watches held by this model; ClearRestrictions disposes and forgets them on
        /// each data reload and on Dispose.
        /// </summary>
        private readonly List<IRestrictionEntry> _watchedRestrictions = new List<IRestrictionEntry>();

        public ResearchModel(ISharedLogic logic)
        {
            this._logic = logic;
            // The model reads no data here; it stays empty until the shared logic reports that
            // data is ready.
            this._logic.DataInited += this.OnDataInited;
        }

        private void OnDataInited(GameData gameData)
        {
            // Drops watches left from a previous data set before the collections are replaced.
            this.ClearRestrictions();

            // Each collection is read once right away and read again whenever the game data
            // replaces it wholesale.
            this.SetUnits(gameData.self.units);
            gameData.self.unitsChanged += this.SetUnits;

            this.SetActions(gameData.self.actions);
            gameData.self.actionsChanged += this.SetActions;

            this.SetMines(gameData.self.mines);
            gameData.self.minesChanged += this.SetMines;
        }

        public void Dispose()
        {
            this.ClearRestrictions();

            this._logic.DataInited -= this.OnDataInited;
            this._logic.Data.self.unitsChanged -= this.SetUnits;
            this._logic.Data.self.actionsChanged -= this.SetActions;
            this._logic.Data.self.minesChanged -= this.SetMines;

            // Nulling the events drops every outside subscriber; OnResearchItemLevelChanged checks
            // for null, so a later item change raises nothing.
            this.ActionChanged = null;
            this.UnitChanged = null;
            this.MineChanged = null;
        }

        private void ClearRestrictions()
        {
            foreach (IRestrictionEntry restriction in this._watchedRestrictions)
            {
                restriction.Dispose();
            }

            this._watchedRestrictions.Clear();
        }

        public bool HasNewActions()
        {
            // isNew is nullable and a null flag counts as not new, so the result is true only if
            // some action has isNew set to true.
            return this._actions.Values.Any(action => action.isNew != null && action.isNew.Value);
        }

        /// <summary>
        /// A missing def id returns 0, which cannot be told apart from a stored level 0;
        /// TryGetUnitLevel reports that difference.
        /// </summary>
        public int GetUnitLevel(string defId)
        {
            if (this._units.ContainsKey(defId))
            {
                return this._units[defId].level;
            }

            return 0;
        }

        public bool TryGetUnitLevel(string defId, out int level)
        {
            if (this._units.ContainsKey(defId))
            {
                level = this._units[defId].level;
                return true;
            }

            level = 0;
            return false;
        }

        public int GetActionLevel(string defId)
        {
            if (this._actions.ContainsKey(defId))
            {
                return this._actions[defId].level;
            }

            return 0;
        }

        public int GetMineLevel(string defId)
        {
            if (this._mines.ContainsKey(defId))
            {
                return this._mines[defId].level;
            }

            return 0;
        }

        public string GetUpgradingAction()
        {
            return this.GetUpgradingItem(this._actions);
        }

        public string GetUpgradingUnit()
        {
            return this.GetUpgradingItem(this._units);
        }

        public string GetUpgradingMine()
        {
            return this.GetUpgradingItem(this._mines);
        }

        /// <summary>
        /// Returns the name of the first upgrading def found in unit, action, mine order, or null
        /// when nothing is upgrading.
        /// </summary>
        public string GetUpgradingItemName()
        {
            string name = null;

            this.GetUpgradingDef(
                (defId, def) => name = def.name,
                (defId, def) => name = def.name, 
                (defId, def) => name = def.name);

            return name;
        }

        /// <summary>
        /// The upgrade block is read from the item's current level entry, so levels[n].upgrade
        /// describes leaving level n; a unit at level 2 reads levels[2].upgrade.duration. An item
        /// missing from its dictionary uses index 0, and 0 is returned when nothing is upgrading.
        /// </summary>
        public int GetUpgradeItemDuration()
        {
            UpgradeDef upgradeDef = null;

            this.GetUpgradingDef(
                    (defId, def) => upgradeDef = def.levels[this.GetUnitLevel(defId)].upgrade, 
                    (defId, def) => upgradeDef = def.levels[this.GetActionLevel(defId)].upgrade, 
                    (defId, def) => upgradeDef = def.levels[this.GetMineLevel(defId)].upgrade);

            return upgradeDef == null ? 0 : upgradeDef.duration;
        }

        /// <summary>
        /// Lists visible unit ids from the defs, where hidden == true is skipped and a null hidden
        /// counts as visible. Units without a restriction come first, then the rest by ascending
        /// headquarters level: A unrestricted, B needing HQ 3 and C needing HQ 1 gives A, C, B.
        /// List.Sort is not stable, so ties may come back in any order.
        /// </summary>
        public List<string> GetSortedUnits()
        {
            List<string> resultUnitList = new List<string>();
            foreach (KeyValuePair<string, UnitDef> unitPair in this._logic.Defs.units)
            {
                if (unitPair.Value.hidden != null && unitPair.Value.hidden.Value)
                {
                    continue;
                }

                resultUnitList.Add(unitPair.Key);
            }

            resultUnitList.Sort((first, second) =>
            {
                RestrictionsDef firstRes = this._logic.Defs.units[first].restriction;
                RestrictionsDef secondRes = this._logic.Defs.units[second].restriction;

                if (firstRes == null && secondRes == null)
                {
                    return 0;
                }

                if (firstRes == null)
                {
                    return -1;
                }

                if (secondRes == null)
                {
                    return 1;
                }

                // A restricted unit that reaches the comparer without a headquarterLevel aborts
                // the whole sort with this exception.
                if (firstRes.headquarterLevel == null || secondRes.headquarterLevel == null)
                {
                    throw new Exception("Unit restriction must have headquarters value");
                }

                return firstRes.headquarterLevel.Value.CompareTo(secondRes.headquarterLevel.Value);
            });

            return resultUnitList;
        }

        /// <summary>
        /// Runs exactly one handler, for the first upgrading item found in unit, action, mine
        /// order, and passes it the id and def. When nothing is upgrading no handler runs, so
        /// callers keep their null default.
        /// </summary>
        private void GetUpgradingDef(Action<string, UnitDef> unitsHandler, Action<string, ActionDef> actionsHandler, Action<string, MapItemDef> minesHandler)
        {
            string defId = this.GetUpgradingItem(this._units);
            if (!string.IsNullOrEmpty(defId))
            {
                unitsHandler(defId, this._logic.Defs.units[defId]);
                return;
            }

            defId = this.GetUpgradingItem(this._actions);
            if (!string.IsNullOrEmpty(defId))
            {
                actionsHandler(defId, this._logic.Defs.actions[defId]);
                return;
            }

            defId = this.GetUpgradingItem(this._mines);
            if (!string.IsNullOrEmpty(defId))
            {
                minesHandler(defId, this._logic.Defs.mapItems[defId]);
                return;
            }
        }

        /// <summary>
        /// Returns the key of the first entry whose stateId equals UpgradeState, in dictionary
        /// enumeration order, or null. If several entries are upgrading, Dictionary does not define
        /// which one wins.
        /// </summary>
        private string GetUpgradingItem(Dictionary<string, ResearchItem> items)
        {
            foreach (KeyValuePair<string, ResearchItem> itemPair in items)
            {
                if (itemPair.Value.stateId == UpgradeState)
                {
                    return itemPair.Key;
                }
            }

            return null;
        }

        /// <summary>
        /// Runs the command for the upgrading item of one category. False means either nothing in
        /// that category is upgrading or the command threw; the exception is discarded.
        /// </summary>
        private bool TryDo(Action<string> function, Dictionary<string, ResearchItem> items)
        {
            string defId = this.GetUpgradingItem(items);
            if (string.IsNullOrEmpty(defId))
            {
                return false;
            }

            try
            {
                function(defId);
                return true;
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// The || chain stops at the first category whose command succeeds. A throwing command
        /// yields false, so a failure on units moves on to actions and then mines.
        /// </summary>
        public bool TrySpeedUpUpgrade()
        {
            return this.TryDo(this._logic.Commands.SpeedUpUnitUpgrade, this._units)
                || this.TryDo(this._logic.Commands.SpeedUpActionUpgrade, this._actions)
                || this.TryDo(this._logic.Commands.SpeedUpMineUpgrade, this._mines);
        }

        /// <summary>
        /// Same unit, action, mine fallback as TrySpeedUpUpgrade.
        /// </summary>
        public bool TryAbortUpgrade()
        {
            return this.TryDo(this._logic.Commands.AbortUnitUpgrade, this._units)
                || this.TryDo(this._logic.Commands.AbortActionUpgrade, this._actions)
                || this.TryDo(this._logic.Commands.AbortMineUpgrade, this._mines);
        }

        /// <summary>
        /// Same unit, action, mine fallback as TrySpeedUpUpgrade.
        /// </summary>
        public bool TryFinishUpgrade()
        {
            return this.TryDo(this._logic.Commands.FinishUnitUpgrade, this._units)
                || this.TryDo(this._logic.Commands.FinishActionUpgrade, this._actions)
                || this.TryDo(this._logic.Commands.FinishMineUpgrade, this._mines);
        }

        private void SetActions(DispatchingDictionary<string, ResearchItem, ResearchItem> actions)
        {
            // A null collection is ignored and the previous snapshot is kept.
            if (actions == null)
            {
                return;
            }

            // Stores a copy, so later edits reach this model only through ItemChanged.
            this._actions = new Dictionary<string, ResearchItem>(actions);
            actions.ItemChanged += this.OnActionLevelChanged;
        }

        private void SetUnits(DispatchingDictionary<string, ResearchItem, ResearchItem> units)
        {
            if (units == null)
            {
                return;
            }

            this._units = new Dictionary<string, ResearchItem>(units);
            units.ItemChanged += this.OnUnitLevelChanged;
        }

        private void SetMines(DispatchingDictionary<string, ResearchItem, ResearchItem> mines)
        {
            if (mines == null)
            {
                return;
            }

            this._mines = new Dictionary<string, ResearchItem>(mines);
            mines.ItemChanged += this.OnMineLevelChanged;
        }

        private void OnActionLevelChanged(string defId, ResearchItem action)
        {
            this.OnResearchItemLevelChanged(defId, action, this._actions, this.ActionChanged);
        }

        private void OnUnitLevelChanged(string defId, ResearchItem unit)
        {
            this.OnResearchItemLevelChanged(defId, unit, this._units, this.UnitChanged);
        }

        private void OnMineLevelChanged(string defId, ResearchItem mine)
        {
            this.OnResearchItemLevelChanged(defId, mine, this._mines, this.MineChanged);
        }

        /// <summary>
        /// Inserts or overwrites the changed entry so the snapshot matches the source, then raises
        /// the category's event. The event is passed in as a delegate value, so the subscribers
        /// present when the call starts are the ones invoked.
        /// </summary>
        private void OnResearchItemLevelChanged(string defId, ResearchItem item, Dictionary<string, ResearchItem> items, Action<string, ResearchItem> evnt)
        {
            if (items.ContainsKey(defId))
            {
                items[defId] = item;
            }
            else
            {
                items.Add(defId, item);
            }

            if (evnt != null)
            {
                evnt(defId, item);
            }
        }
    }
}
