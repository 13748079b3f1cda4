/*
 * Shows one of three clan perk research trees as rows of perk buttons joined by rows of arrows,
 * and refreshes each perk's grade count, enabled state and research timer from player and clan
 * data. The public tab handlers call SetupTree, which rebuilds the layout from GetPacksMatrix,
 * records each created perk view in _packs by pack id, and then calls UpdateTree. UpdateTree only
 * works on the perks already in _packs, so it depends on SetupTree having run for _currentTreeId.
 * The research timer callback also calls UpdateTree once time runs out. Tapping a perk closes this
 * window and opens a modal detail window for that tree and pack.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using System.Linq;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui.Controllers
{
    public class LaboratoryWindow : GuiController
    {
        [SerializeField]
        DialogTabsManager _tabsManager;

        [SerializeField]
        GameObject _perkPrefab;

        [SerializeField]
        GameObject _perksLayoutPrefab;

        [SerializeField]
        GameObject _arrowsLayoutPrefab;

        [SerializeField]
        ScrollRect _scrollRect;

        [SerializeField]
        GameObject _container;

        [SerializeField]
        Text _tabTitle;

        /// <summary>
        /// Id of the tree whose layout is currently built. UpdateTree and OnPackTap both read it.
        /// </summary>
        string _currentTreeId;

        /// <summary>
        /// Perk views of the current layout, keyed by pack id. SetupTree clears and refills it.
        /// </summary>
        Dictionary<string, LaboratoryPerk> _packs = new Dictionary<string, LaboratoryPerk>();

        /// <summary>
        /// Tab order: Init(treeId) maps a tree id to its tab by its position here, so "defence"
        /// selects tab 1. An unknown id gives -1 from IndexOf, and that value is passed to the tabs
        /// manager unchanged.
        /// </summary>
        readonly List<string> _tabsAssosiation = new List<string>() { "economy",
                                                                      "defence",
                                                                      "attack" };

        public void Init()
        {
            // Opens on tab index 0, which is "economy" in _tabsAssosiation.
            _tabsManager.Init(0);
        }

        public void Init(string treeId)
        {
            _tabsManager.Init(_tabsAssosiation.IndexOf(treeId));
        }

        /// <summary>
        /// Rebuilds everything for treeId in order: title, removal of old rows, scroll reset, then
        /// one perks row per matrix row with an arrow row after each row except the last, and
        /// finally a state refresh through UpdateTree.
        /// </summary>
        void SetupTree(string treeId)
        {
            _currentTreeId = treeId;

            string s = "laboratory_window_tab_" + treeId;

            _tabTitle.text = Locale.TryGet(s);

            // _packs is emptied together with the removal of the old children, so UpdateTree never
            // reaches perk views of the previous tree.
            _packs.Clear();

            // clear current layout
            _container.transform.RemoveAllChildren(go => { return true; });

            // reset layout position
            _container.RectTransform().anchoredPosition = Vector2.zero;
            // Stopping inertia after resetting anchoredPosition keeps leftover scroll velocity
            // from moving the new layout away from its reset position.
            _scrollRect.StopMovement();

            var packsMatrix = GetPacksMatrix(treeId);
            for(int i = 0; i < packsMatrix.Count; ++i)
            {
                var packRow = packsMatrix[i];

                // filling perks row
                var perksLayout = _perksLayoutPrefab.InstantiateInParent(_container);
                foreach(var pack in packRow)
                {
                    var perk = _perkPrefab.InstantiateInParent<LaboratoryPerk>(perksLayout);
                    
                    // The closure captures this string, so a tap reports the id of the pack the
                    // perk was built for.
                    string packId = pack.packId;
                    // The grade total passed to the perk is the number of grade definitions in the
                    // pack.
                    perk.Init(pack.packDef.title, pack.packDef.icon, pack.packDef.grades.Length, () => { OnPackTap(packId); });

                    // Assignment by indexer: if a pack id appears in two rows, the later perk view
                    // replaces the earlier one in _packs, and only the later one is refreshed by
                    // UpdateTree.
                    _packs[pack.packId] = perk;
                }

                // filling arrow layout
                if(i + 1 < packsMatrix.Count)
                {
                    // Arrow rows go only between two perk rows, so the last row has none after it.
                    var nextLayout = packsMatrix[i + 1];

                    var arrowsLayout = _arrowsLayoutPrefab.InstantiateInParent<LaboratoryPerksArrows>(_container);

                    // both layouts contain same ammount of packs
                    if(packRow.Count == nextLayout.Count)
                    {
                        // With equal widths there is one Direct arrow per pack, e.g. 3 packs over
                        // 3 packs give 3 arrows.
                        for(int k = 0; k < packRow.Count ; ++k)
                        {
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.Direct);
                        }
                    }

                    // layouts contain different ammount of packs
                    else
                    {
                        // current layout is wider
                        if(packRow.Count > nextLayout.Count)
                        {
                            // When the upper row is wider there are exactly two arrows,
                            // DiagonalDown then DiagonalUp, however large the difference, e.g. 3
                            // packs over 1.
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalDown);
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalUp);
                        }

                        // next layout is wider
                        else if(packRow.Count < nextLayout.Count)
                        {
                            // When the lower row is wider the same two arrows are added in reverse
                            // order.
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalUp);
                            arrowsLayout.AddArrow(LaboratoryPerksArrows.ArrowType.DiagonalDown);
                        }
                    }
                }
            }

            UpdateTree();
        }

        /// <summary>
        /// Pushes, for every perk in _packs, its owned grade count, whether it can be researched,
        /// and whether it carries the running research timer.
        /// </summary>
        void UpdateTree()
        {
            // get counters
            var userPackGrades = new Dictionary<string, int>();
            // Without saved grades for this tree the map stays empty, and each perk shows a count
            // of 0.
            if(_logic.Data.self.clanPerksTrees != null && _logic.Data.self.clanPerksTrees.ContainsKey(_currentTreeId))
            {
                userPackGrades = _logic.Data.self.clanPerksTrees[_currentTreeId];
            }

            // find current research
            string basePackId = null;
            // basePackId is set only when the clan's running research belongs to the tree on
            // screen. Otherwise no perk gets a timer.
            if(_logic.Clan != null && _logic.Clan.perkGradeResearch != null && _logic.Clan.perkGradeResearch.treeId == _currentTreeId)
            {
                basePackId = _logic.Clan.perkGradeResearch.packId;
            }

            // iterate perks
            foreach(var packId in _packs.Keys)
            {
                // count
                var perkCounter = -1;
                if(userPackGrades.ContainsKey(packId))
                {
                    perkCounter = userPackGrades[packId];
                }
                // The stored value is a zero-based grade index, with -1 meaning none. The shown
                // count adds one: stored 2 shows 3, and a missing entry shows 0.
                _packs[packId].SetCount(perkCounter + 1);

                // status
                var isEnabled = _logic.Queries.IsClanPerkPackAvailable(_currentTreeId, packId);

                // check grade requirement
                ClanPerkGradeDef nextGrade = _dataCenter.ClanManager.GetNextGradeDef(_currentTreeId, packId);
                // Looked up for every perk, and dereferenced without a check whenever the
                // condition below reaches lab.level.
                MapItem lab = _dataCenter.ClanManager.GetFirstMapItem("clanLaboratory");

                // The laboratory level check applies only to perks with at least one grade. A perk
                // with none keeps the result of IsClanPerkPackAvailable. Example: a next grade
                // requiring level 4 with the laboratory at level 3 disables the perk.
                if(perkCounter >= 0 && nextGrade != null && nextGrade.requiredLaboratoryLevel > lab.level)
                {
                    isEnabled = false;
                }

                _packs[packId].SetEnabled(isEnabled);

                // timer
                if(basePackId == packId)
                {
                    // Only the pack under research gets the timer callback. Every other perk has
                    // its timer stopped, so no perk is left showing a timer for research that is
                    // not its own.
                    _packs[packId].SetTimer(UpdateResearchTimer);
                }
                else
                {
                    _packs[packId].StopTimer();
                }
            }
        }

        public void OnAttackTab()
        {
            SetupTree("attack");
        }

        public void OnDefenceTab()
        {
            SetupTree("defence");
        }

        public void OnEconomyTab()
        {
            SetupTree("economy");
        }

        /// <summary>
        /// Returns the remaining research time while it is positive. At zero or below it refreshes
        /// all perks through UpdateTree and returns 0.
        /// </summary>
        long UpdateResearchTimer()
        {
            var timeLeft = _dataCenter.ClanManager.GetPerkResearchTimeLeft();
            if(timeLeft > 0)
            {
                return timeLeft;
            }

            UpdateTree();
            return 0;
        }

        /// <summary>
        /// One tree node: a pack id paired with its definition.
        /// </summary>
        class PackInfo
        {
            public string packId;
            public ClanPerksPackDef packDef;
        }

        void OnPackTap(string packId)
        {
            Close();
            // The detail window is shown after Close and receives the tree on screen and the
            // tapped pack id.
            _guiManager.Show<LaboratoryPerkWindow>(DisplayMode.Modal).Init(_currentTreeId, packId);
        }

        /// <summary>
        /// Builds rows breadth-first. Row 0 is rootPackIds, and each following row is the union of
        /// nextPackIds of every pack in the row before it. It stops at the first row with no
        /// successors, so the definitions must contain no cycle. A HashSet merges duplicates within
        /// a row, but a pack reachable at two depths appears in both rows.
        /// </summary>
        List<List< PackInfo >> GetPacksMatrix(string treeId)
        {
            var result = new List<List<PackInfo>>();

            var treeDef = _logic.Defs.clanPerksTrees[treeId];
            var packsIds = treeDef.rootPackIds;

            var row = GetPackInfos(treeDef, packsIds);
            result.Add(row);

            HashSet<string> nextIds = null;

            // while not last layer
            while(true)
            {
                nextIds = new HashSet<string>();
                foreach(var pack in row)
                {
                    foreach(var nextId in pack.packDef.nextPackIds)
                    {
                        nextIds.Add(nextId);
                    }
                }

                if(nextIds.Count > 0)
                {
                    // Rows after the first follow HashSet enumeration order, not the order in the
                    // definitions.
                    row = GetPackInfos(treeDef, nextIds.ToArray());
                    result.Add(row);
                }
                else
                {
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Pairs each id with its definition from treeDef.packs and keeps the input order.
        /// </summary>
        List<PackInfo> GetPackInfos(ClanPerksTreeDef treeDef, string[] packIds)
        {
            var packs = new List<PackInfo>();

            foreach(var packId in packIds)
            {
                var packInfo = new PackInfo();
                packInfo.packId = packId;
                packInfo.packDef = treeDef.packs[packId];

                packs.Add(packInfo);
            }

            return packs;
        }
    }
}
