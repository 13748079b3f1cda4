/*
 * Builds a grid of research tiles for one tab at a time. OnUnitsSelected and OnActionsSelected
 * collect definition ids, each paired with a factory that builds its ResearchItemHandler. They
 * order the ids by headquarters level and pass them to InitializeContent, which rebuilds the grid
 * and pads it with coming-soon tiles. Clicking info or upgrade on a tile opens the matching detail
 * dialog and closes this one. The detail dialog receives a callback that reopens this dialog on
 * the tab that was selected.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Upgrade;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class ResearchDialog : GuiController
    {
        /// <summary>
        /// Matches the signature of the ResearchItemHandler.Create*ItemHandler factories, so each
        /// list entry carries its own way to build a handler for its def id.
        /// </summary>
        private delegate ResearchItemHandler SharedLogicCallback(string defId, DataCenter dataCenter, ISharedLogic logic);

        /// <summary>
        /// Grid slots to fill: fewer defs get padded with coming-soon tiles, while eight or more
        /// get no padding.
        /// </summary>
        private const int _maxItems = 8;

        [SerializeField]
        private GameObject _unitItemPrefab;
        [SerializeField]
        private GameObject _comingSoonPrefab;
        [SerializeField]
        private StretchedTitle _title;
        [SerializeField]
        private GridLayoutGroup _grid;
        [SerializeField]
        private DialogTabsManager _tabsManager;

        private List<TabCallbackEntry> _tabCallbacks;
        /// <summary>
        /// Tracks the created elements so their click handlers can be unsubscribed before they are
        /// destroyed.
        /// </summary>
        private List<ResearchElement> _upgradeItems;

        /// <summary>
        /// The tab index chooses the tab shown first; the back callbacks pass the previously
        /// selected tab here.
        /// </summary>
        public void Init(int tabIndx = 0)
        {
            _tabsManager.Init(tabIndx);
            _title.SetText(Locale.TryGet("research_dialog_title"), true);
        }

        private void OnInfoClicked(InfoDialogEntry entry)
        {
            // The bonus is shown only when the id is an action definition.
            var shouldShowBonus = _logic.Defs.actions.ContainsKey(entry.DefId);
            // Captured before closing, so the back callback reopens on the same tab.
            var selectedTabIndex = _tabsManager.SelectedTab;
            _guiManager.Show<ResearchItemInfoDialog>().Init(entry, () =>
            {
                _guiManager.Show<ResearchDialog>().Init(selectedTabIndex);
            }, shouldShowBonus);
            _guiManager.Close(this);
        }

        private void OnUpgradeClicked(InfoDialogEntry entry)
        {
            var selectedTabIndex = _tabsManager.SelectedTab;
            _guiManager.Show<ResearchItemUpgradeDialog>().Init(entry, () =>
            {
                _guiManager.Show<ResearchDialog>().Init(selectedTabIndex);
            });
            _guiManager.Close(this);
        }

        public void OnCloseClicked()
        {
            _guiManager.Close(this);
        }

        /// <summary>
        /// Runs before every rebuild and on destroy, so stale tiles never keep handlers on this
        /// dialog.
        /// </summary>
        private void ClearUpgradeItems()
        {
            if (_upgradeItems != null)
            {
                foreach (var item in _upgradeItems)
                {
                    item.InfoClicked -= OnInfoClicked;
                    item.UpgradeClicked -= OnUpgradeClicked;
                    Destroy(item.gameObject);
                }
                _upgradeItems = null;
            }
            // Also removes the coming-soon tiles, which are not tracked in _upgradeItems.
            for (int index = _grid.transform.childCount - 1; index >= 0; index--)
            {
                Destroy(_grid.transform.GetChild(index).gameObject);
            }
        }

        public void OnUnitsSelected()
        {
            var defs = new List<KeyValuePair<string, SharedLogicCallback>>();

            // Units come already ordered from the research model; only mines are sorted here, and
            // all of them go after the units.
            var units = _dataCenter.ResearchModel.GetSortedUnits();
            foreach (var unit in units)
            {
                defs.Add(new KeyValuePair<string, SharedLogicCallback>(unit, ResearchItemHandler.CreateUnitItemHandler));
            }

            var mines = new List<KeyValuePair<string, SharedLogicCallback>>();
            foreach (var item in _dataCenter.Defs.mapItems)
            {
                if (item.Value is lanvetor.evtedor.defData.MineDef)
                {
                    mines.Add(new KeyValuePair<string, SharedLogicCallback>(item.Key, ResearchItemHandler.CreateMineItemHandler));
                }
            }

            // Mines are ordered by their restriction's headquarters level, so a level 1 mine comes
            // before a level 3 one, and mines without a restriction come first.
            SortDefs(mines, defId => _logic.Defs.mapItems[defId].restriction);

            defs.AddRange(mines);

            InitializeContent(defs);
        }

        /// <summary>
        /// Null restrictions sort first and two nulls compare equal; otherwise both need a
        /// headquarters level. List.Sort is not stable, so equal keys may change places.
        /// </summary>
        private void SortDefs(List<KeyValuePair<string, SharedLogicCallback>> defIds, Func<string, lanvetor.evtedor.defData.RestrictionsDef> restrictionAccessor)
        {
            defIds.Sort((first, second) => {
                var firstRestriction = restrictionAccessor(first.Key);
                var secondRestriction = restrictionAccessor(second.Key);
                if (firstRestriction == null && secondRestriction == null)
                {
                    return 0;
                }
                else if (firstRestriction == null)
                {
                    return -1;
                }
                else if (secondRestriction == null)
                {
                    return 1;
                }
                else
                {
                    if (!firstRestriction.headquarterLevel.HasValue || 
                        !secondRestriction.headquarterLevel.HasValue)
                    {
                        // List.Sort wraps an exception thrown by the comparison in an
                        // InvalidOperationException.
                        throw new Exception("Unit restriction must have headquarters value");
                    }
                    return firstRestriction.headquarterLevel.Value.CompareTo(secondRestriction.headquarterLevel.Value);
                }
            });
        }

        public void OnActionsSelected()
        {
            var defs = new List<KeyValuePair<string, SharedLogicCallback>>();
            foreach (var action in _dataCenter.Defs.actions)
            {
                // Only actions with a levels list get a tile.
                if (action.Value.levels != null)
                {
                    defs.Add(new KeyValuePair<string, SharedLogicCallback>(action.Key, ResearchItemHandler.CreateActionItemHandler));
                }
            }
            
            // Key cells are gathered once, so the sort lambda does not rescan the whole map on
            // every comparison.
            var keyCells = new List<lanvetor.evtedor.defData.GlobalMapCellKeyDef>();
            foreach (var cell in _dataCenter.Defs.globalMap.cells.Values)
            {
                if (cell is lanvetor.evtedor.defData.GlobalMapCellKeyDef)
                {
                    keyCells.Add(cell as lanvetor.evtedor.defData.GlobalMapCellKeyDef);
                }
            }

            // An action's sort key is the attack restriction reached from the key cell whose
            // repair reward grants that action; actions that no key cell rewards sort first.
            SortDefs(defs, defId =>
            {
                foreach (var keyCell in keyCells)
                {
                    if (!string.IsNullOrEmpty(keyCell.repairReward.ability) && 
                        keyCell.repairReward.ability == defId)
                    {
                        return GetAttackRestriction(keyCell);
                    }
                }

                return null;
            });

            InitializeContent(defs);
        }

        /// <summary>
        /// Follows buyRestriction.openCell links until it reaches a city cell and returns that
        /// city's attackRestriction. For example, key cell A opened by B, and B opened by city C,
        /// gives C's restriction. It returns null when a link or the cell id is missing.
        /// </summary>
        private lanvetor.evtedor.defData.RestrictionsDef GetAttackRestriction(lanvetor.evtedor.defData.GlobalMapCellDef cell)
        {
            if (cell.buyRestriction != null && cell.buyRestriction.openCell != null)
            {
                var openCell = cell.buyRestriction.openCell.id;
                if (_dataCenter.Defs.globalMap.cells.ContainsKey(openCell))
                {
                    var openCellDef = _dataCenter.Defs.globalMap.cells[openCell];
                    var city = openCellDef as lanvetor.evtedor.defData.GlobalMapCellCityDef;
                    if (city != null)
                    {
                        return city.attackRestriction;
                    }
                    return GetAttackRestriction(openCellDef);
                }
            }

            return null;
        }

        /// <summary>
        /// Each def's callback is called with its key to build the handler the element shows.
        /// </summary>
        private void InitializeContent(IEnumerable<KeyValuePair<string, SharedLogicCallback>> defs)
        {
            ClearUpgradeItems();

            _upgradeItems = new List<ResearchElement>();
            foreach (var def in defs)
            {
                var item = _unitItemPrefab.InstantiateInParent<ResearchElement>(_grid.transform, false);
                item.InfoClicked += OnInfoClicked;
                item.UpgradeClicked += OnUpgradeClicked;
                item.Init(def.Value(def.Key, _dataCenter, _logic));
                _upgradeItems.Add(item);
            }

            // For example, 5 defs add 3 coming-soon tiles.
            for (int index = _upgradeItems.Count; index < _maxItems; index++)
            {
                var item = _comingSoonPrefab.InstantiateInParent<ComingSoonItem>(_grid.transform, false);
                item.Init();
            }
        }

        private void OnDestroy()
        {
            ClearUpgradeItems();
        }
    }
}
