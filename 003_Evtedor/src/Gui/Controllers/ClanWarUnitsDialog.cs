/*
 * Shows the player's squads for one clan war attack, with one tab per attack slot, and lets the
 * player change a squad's hero or unit or replay a finished attack. Init sorts every hero placed
 * in a war squad into used or selected sets, then switches a tab on. TabChange records that tab's
 * index, and RefreshItems rebuilds the state blocks and squad rows from it. Row clicks close this
 * dialog and open a picker whose exits show a new dialog at the same attack index, so the hero
 * sets are rebuilt each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.EventSystems;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Network;
using Elravan.Server;
using Elravan.SharedLogic;
using Elravan.Utils;
using elravan.clientapi;
using Evtedor.Battle.Initialization;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class ClanWarUnitsDialog : GuiController
    {
        /*
         * Inspector
         */

        [SerializeField] private Toggle[] _tabs;

        [SerializeField] private GameObject _squadPrefab;

        [SerializeField] private RectTransform _squadsContainer;

        [SerializeField] private Text _titleText;
        [SerializeField] private Button _button;
        [SerializeField] private Text _buttonText;

        [SerializeField] private GameObject _readyBlock;
        [SerializeField] private GameObject _doneBlock;

        [SerializeField] private Text _attackTargetText;
        [SerializeField] private Text _attackResultText;
        [SerializeField] private Text _landingStatusText;

        /*
         * Privates & protected
         */
        
        private string _currentSquadHero;
        private readonly List<ClanWarUnitsDialogSquadElement> _squadElements = new List<ClanWarUnitsDialogSquadElement>();
        /// <summary>
        /// Heroes whose war squad is already deployed, keyed by hero id; only the key matters, and
        /// these heroes are disabled in the hero picker.
        /// </summary>
        private readonly Dictionary<string, bool> _usedHeroes = new Dictionary<string, bool>();
        /// <summary>
        /// Heroes placed in a war squad that is not yet deployed, for any attack; picking one of
        /// them asks for confirmation before moving the hero.
        /// </summary>
        private readonly Dictionary<string, bool> _selectedHeroes = new Dictionary<string, bool>();

        /// <summary>
        /// Index of the tab that is switched on, set by TabChange; stays -1 until a tab turns on,
        /// and RefreshItems and the click handlers read it.
        /// </summary>
        private int _currentAttackIndex = -1;
        /// <summary>
        /// One entry per attack slot, with null where no report was matched; rebuilt on every
        /// refresh and indexed by _currentAttackIndex.
        /// </summary>
        private List<BattleReport> _attackBattleReports;
        private BlockingOverlay _blockingOverlay;

        /*
         * Constructor
         */

        public void Init()
        {
            // The current attack number from the clan manager picks the starting tab.
            var attackIndex = _dataCenter.ClanManager.GetAttackNumber();
            Init(attackIndex);
        }

        public void Init(int attackIndex)
        {
            // All attacks are scanned, not just the one shown, so a hero in any war squad is
            // flagged; squads without a hero are skipped.
            if (_logic.Data.self.clanWarSquads != null)
            {
                foreach (var kvp in _logic.Data.self.clanWarSquads)
                {
                    foreach (var squad in kvp.Value.Values)
                    {
                        if (squad.heroId == null)
                        {
                            continue;
                        }
                        if (squad.deployed.GetValueOrDefault(false))
                        {
                            _usedHeroes[squad.heroId] = true;
                        }
                        else
                        {
                            _selectedHeroes[squad.heroId] = true;
                        }
                    }
                }
            }
            
            // Throws if attackIndex is outside the tab array. Setting isOn is what leads to
            // TabChange and RefreshItems; no rows are built here.
            _tabs[attackIndex].isOn = true;            
        }

        /*
         * Public
         */

        public void TabChange(Toggle currentTab)
        {
            // Only the tab being switched on rebuilds the view. Other tabs go to the front of the
            // sibling order and the active one goes last, so it draws on top.
            if (currentTab.isOn)
            {
				for (int i = 0; i < _tabs.Length; i++)
				{
					Toggle tab = _tabs[i];
					if (tab != currentTab)
					{
						tab.interactable = true;
						tab.transform.SetAsFirstSibling();
					}
					else
					{
						_currentAttackIndex = i;
					}
				}
				currentTab.transform.SetAsLastSibling();
				RefreshItems();
            }
            // The availability marker shows only on the active tab when it is the current attack
            // and that attack is not already done.
            var attackNumber = _dataCenter.ClanManager.GetAttackNumber();
            currentTab.transform.FindChild("AvalableIcon").gameObject
                      .SetActive(currentTab.isOn && attackNumber == _currentAttackIndex && !_doneBlock.activeInHierarchy);
        }

        /// <summary>
        /// Chooses one of three states for the selected attack, rewires the single button, then
        /// recreates one row per squad in ascending squad id order.
        /// </summary>
        private void RefreshItems()
        {
            _attackBattleReports = GetPlayerAttackBattleReports();
            var attackNumber = _dataCenter.ClanManager.GetAttackNumber();

            DestroyItems();

            _titleText.text = Locale.TryGet("clan_war_units_title", _currentAttackIndex + 1);

            var isEditable = true;

            _button.gameObject.SetActive(true);
            _button.onClick.RemoveAllListeners();

            // A used attack shows its result and the button plays its replay; FillReportData hides
            // both again when no report matched.
            if (IsPlayerAttackUsed(_currentAttackIndex))
            {
                _readyBlock.SetActive(false);
                _doneBlock.SetActive(true);
                _button.onClick.AddListener(OnPreview);
                _buttonText.text = Locale.TryGet("playback_title");

	            _landingStatusText.text = Locale.TryGet("landing_finished");
				FillReportData();

            }
            else
            {
                // An earlier attack that was never used shows neither block nor button. For
                // example, with attack number 2, tab 1 lands here and tab 2 goes to the ready
                // branch.
                if (_currentAttackIndex < attackNumber)
                {
                    _readyBlock.SetActive(false);
                    _doneBlock.SetActive(false);
                    _button.gameObject.SetActive(false);
                }
                else
                {
                    _readyBlock.SetActive(true);
                    _doneBlock.SetActive(false);
                    _button.onClick.AddListener(OnAccept);
                    _buttonText.text = Locale.TryGet("accept_button");
                    // The flag goes in as the rows' disableAdding argument, so the ready state
                    // leaves rows editable while used and past attacks lock them.
                    isEditable = false;
                }

				_landingStatusText.text = Locale.TryGet("select_landing_squad");
			}


            var squadIds = _logic.Data.self.squads.Keys.ToList();
            squadIds.Sort();

            for (var i = 0; i < squadIds.Count; i++)
            {
                var squadId = squadIds[i];

                var element = _squadPrefab.InstantiateInParent<ClanWarUnitsDialogSquadElement>(_squadsContainer, false);
                element.HeroChangeClicked += OnHeroChangeClicked;
                element.UnitChangeClicked += OnUnitChangeClicked;
                // Each row gets its position for the title, whether it is last (to hide its
                // separator) and whether its hero is marked unused for this attack.
                element.Init(_logic, _dataCenter, i, squadId, _currentAttackIndex, i == squadIds.Count - 1, isEditable, IsHeroUnused(squadId));
                _squadElements.Add(element);
            }
        }

        /// <summary>
        /// True only when this attack has an entry for the squad and its unused flag is set; any
        /// missing level of the lookup gives false.
        /// </summary>
        private bool IsHeroUnused(int squadId)
        {
            return _logic.Data.self.clanWarSquads != null &&
                _logic.Data.self.clanWarSquads.ContainsKey(_currentAttackIndex) &&
                _logic.Data.self.clanWarSquads[_currentAttackIndex].ContainsKey(squadId) &&
                _logic.Data.self.clanWarSquads[_currentAttackIndex][squadId].unused.GetValueOrDefault(false);
        }

        /// <summary>
        /// Fills the done block from the report matched to this slot. Report types other than the
        /// two shown leave the target text as it was.
        /// </summary>
        private void FillReportData()
        {
            var report = _attackBattleReports[_currentAttackIndex];
            // A used attack with no matched report cannot be shown or replayed, so the done block
            // and replay button are hidden.
            if (report == null)
            {
                Debug.LogWarning("cant find battle report for attack index: " + _currentAttackIndex);
                _doneBlock.SetActive(false);
                _button.gameObject.SetActive(false);
                return;
            }

            _attackResultText.text = report.success ?
                                             Locale.TryGet("attack_win") : 
                                             Locale.TryGet("attack_fail");

            if (report.type == "clanWarBattleCarrier")
            {
                _attackTargetText.text = Locale.TryGet("attack_target_carrier");
            }
			else if (report.type == "clanWarBattleBase")
			{
				_attackTargetText.text = report.victimName;
			}
        }

        private void OnUnitChangeClicked(ClanWarUnitsDialogSquadElement element)
        {
            // The attack index and squad id are copied before Close so the unit picker gets the
            // values from this dialog.
            int attackIndex = _currentAttackIndex;
            int squadId = element.SquadId;

            Close();
            var dialog = _guiManager.Show<UnitSelectDialog>();
            dialog.InitClanWar(squadId, attackIndex);
        }

        private void OnHeroChangeClicked(ClanWarUnitsDialogSquadElement element)
        {
            int attackIndex = _currentAttackIndex;
            int squadId = element.SquadId;

            Close();

            // Saved for the picker's disabler and comparer callbacks; it stays null when the squad
            // has no war entry for this attack.
            _currentSquadHero = null;
            if (_logic.Data.self.clanWarSquads != null &&
                _logic.Data.self.clanWarSquads.ContainsKey(attackIndex) &&
                _logic.Data.self.clanWarSquads[attackIndex].ContainsKey(squadId))
            {
                _currentSquadHero = _logic.Data.self.clanWarSquads[attackIndex][squadId].heroId;
            }
            // The picker's back action shows a new ClanWarUnitsDialog at the same attack index
            // instead of reusing this closed one.
            var dialog = _guiManager.Show<ScreenHeroSelect>(DisplayMode.Hide);
            dialog.Init(new HeroActionData()
            {
                Type = HeroActionType.Select,
                ShowChests = false,
                ShowAddHero = false,
                ShowHeroBoostConsumables = false,
                HeroSelectText = Locale.TryGet("clan_war_units_choose_hero"),
                HeroDisabler = HeroSelectDisabler,
                HeroComparison = HeroComparer,
                HeroActionTypeSelector = HeroActionSelector
            }, () => _guiManager.Show<ClanWarUnitsDialog>().Init(attackIndex));
            dialog.OnHeroSelect += heroId =>
            {
                // A hero already placed in an undeployed squad is moved only after the player
                // confirms; a hero found in neither set is assigned at once.
                if (_selectedHeroes.ContainsKey(heroId))
                {
                    var overrideDialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                    overrideDialog.InitYesNoDialog("clan_war_units_choose_hero_title",
                                                   "clan_war_units_choose_hero_desc",
                                                   "change_hero_place_button",
                                                   "cancel_button");
                    overrideDialog.OnYesCallback +=
                        () => SetClanWarHero(dialog, attackIndex, squadId, heroId);
                }
                else
                {
                    SetClanWarHero(dialog, attackIndex, squadId, heroId);
                }
            };
        }

        /// <summary>
        /// Sends the assignment command, then shows a new dialog whose Init rebuilds the hero sets,
        /// so the move shows up on the tabs.
        /// </summary>
        private void SetClanWarHero(ScreenHeroSelect dialog, int attackIndex, int squadId, string heroId)
        {
            dialog.Close();
            _logic.Commands.SetClanWarHero(attackIndex, squadId, heroId);
            _guiManager.Show<ClanWarUnitsDialog>().Init(attackIndex);
        }

        /// <summary>
        /// Heroes already in any war squad get the Squad action; other heroes and non-hero entries
        /// get Select.
        /// </summary>
        private HeroActionType HeroActionSelector(ScreenHeroSelectEntry entry)
        {
            var heroEntry = entry as ScreenHeroSelectEntry.Hero;
            if (heroEntry == null)
            {
                return HeroActionType.Select;
            }

            return _selectedHeroes.ContainsKey(heroEntry.HeroId) || _usedHeroes.ContainsKey(heroEntry.HeroId) ?
                                           HeroActionType.Squad : HeroActionType.Select;
        }

        /// <summary>
        /// Orders heroes as free heroes, then heroes selected elsewhere, then the squad's current
        /// hero, then deployed heroes. A positive result puts a after b, and non-hero entries use
        /// the default order.
        /// </summary>
        private int HeroComparer(ScreenHeroSelectEntry a, ScreenHeroSelectEntry b, Comparison<ScreenHeroSelectEntry> defaultComparer)
        {
            var aHeroEntry = a as ScreenHeroSelectEntry.Hero;
            var bHeroEntry = b as ScreenHeroSelectEntry.Hero;
            if (aHeroEntry != null && bHeroEntry != null)
            {
                var result = HeroComparer(_usedHeroes, aHeroEntry, bHeroEntry);
                if (result != 0)
                {
                    return result;
                }

                // The current hero is compared before the selected set, so it sorts after selected
                // heroes that share its used state.
                if (aHeroEntry.HeroId == _currentSquadHero)
                {
                    return 1;
                }
                if (bHeroEntry.HeroId == _currentSquadHero)
                {
                    return -1;
                }

                result = HeroComparer(_selectedHeroes, aHeroEntry, bHeroEntry);
                if (result != 0)
                {
                    return result;
                }
                return defaultComparer(a, b);
            }
            return defaultComparer(a, b);
        }

        /// <summary>
        /// Members of the given set sort after non-members; returns 0 when both or neither are
        /// members, so the caller moves on to the next rule.
        /// </summary>
        private int HeroComparer(Dictionary<string, bool> collection, ScreenHeroSelectEntry.Hero aHeroEntry, ScreenHeroSelectEntry.Hero bHeroEntry)
        {
            var aSelected = collection.ContainsKey(aHeroEntry.HeroId);
            var bSelected = collection.ContainsKey(bHeroEntry.HeroId);
            if (aSelected == bSelected)
            {
                return 0;
            }
            
            if (aSelected)
            {
                return 1;
            }
            return -1;
        }

        /// <summary>
        /// A non-null result is the localized reason the entry is disabled. Deployed heroes are
        /// checked first, so a deployed current hero shows the deployed text.
        /// </summary>
        private string HeroSelectDisabler(ScreenHeroSelectEntry entry)
        {
            var heroEntry = entry as ScreenHeroSelectEntry.Hero;
            if (heroEntry != null)
            {
                if (_usedHeroes.ContainsKey(heroEntry.HeroId))
                {
                    return Locale.TryGet("clan_war_units_choose_hero_already_used");
                }

                if (_currentSquadHero == heroEntry.HeroId)
                {
                    return Locale.TryGet("clan_war_units_choose_hero_current");
                }
            }
            
            return null;
        }

        /// <summary>
        /// Each row's Dispose clears its handlers and destroys its object; the list is then emptied
        /// so the next refresh starts clean.
        /// </summary>
        private void DestroyItems()
        {
            foreach (var element in _squadElements)
            {
                element.Dispose();
            }
            _squadElements.Clear();
        }

        public override void Dispose()
        {
            DestroyItems();

            base.Dispose();
        }

		/// <summary>
		/// Only wired for a used attack whose report exists, since FillReportData hides the button
		/// otherwise. The overlay reference lets either callback hide it.
		/// </summary>
		public void OnPreview()
		{
			Close();

			BattleReport report = _attackBattleReports[_currentAttackIndex];
			_blockingOverlay = BlockingOverlay.ShowConnecting(_guiManager);
			var replayRequest = new LoadReplayRequest(report.battleId);
			replayRequest.Complete += OnReplayLoaded;
			replayRequest.Error += OnError;
			replayRequest.Start();
		}

		private void OnReplayLoaded(HttpRequest request)
		{
			var report = _attackBattleReports[_currentAttackIndex];
			// Both handlers are removed and the overlay hidden before the replay is read, whether
			// or not it can be read.
			request.Complete -= OnReplayLoaded;
			request.Error -= OnError;
			if (_blockingOverlay != null)
			{
				BlockingOverlay.Hide(_guiManager);
			}
			_blockingOverlay = null;
			IReplayDataProvider replayDataProvider;
			// A non-null result means the body gave no replay, so nothing is played.
			var e = GuiManagerTools.DeserializeReplayOrShowDialog(_guiManager, request.ResponseBody, out replayDataProvider);
			if (e == null)
			{
				GameStateManager.WatchReplay(report, replayDataProvider);
			}
		}

		private void OnError(HttpRequest request)
		{
			request.Complete -= OnReplayLoaded;
			request.Error -= OnError;
			if (_blockingOverlay != null)
			{
				BlockingOverlay.Hide(_guiManager);
			}
			_blockingOverlay = null;
			// A failed download opens the reload-app dialog with the replay error code combined
			// with the request's own error code.
			GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.ReplayError, request.ErrorCode));
		}

		public void OnAccept()
        {
            Close();
            // Closing always happens; the clan global map opens only when the game is in neither
            // carrier nor preview state.
            if (!GameStateManager.GameState.IsCarrier && !GameStateManager.GameState.IsPreview)
            {
                GameStateManager.OpenClanGlobalMap();
            }
        }

        /// <summary>
        /// Maps a global attack index to a war stage and a position within it, then counts that
        /// stage's attacks as used. With stages of 2 and 3 attacks, index 3 becomes stage two,
        /// position 1, which is used when 3 minus attacksLeft is above 1.
        /// </summary>
        public bool IsPlayerAttackUsed(int index)
        {
            var clanWarMember = _logic.Clan.war.members[_logic.Data.self.userId];

            var defs = _logic.Defs.clan.war.stages;
            var baseIndex = 0;
            var key = ClanManager.WAR_STAGES[0];
            // Stage attack counts are added in WAR_STAGES order until the index falls inside one.
            // If it falls past all stages, the key stays the first stage and baseIndex is the
            // total.
            for (var i = 0; i < ClanManager.WAR_STAGES.Count; i++)
            {
                var value = defs[ClanManager.WAR_STAGES[i]].attacks;
                if (index < value + baseIndex)
                {
                    key = ClanManager.WAR_STAGES[i];
                    break;
                }

                baseIndex += value;
            }

            if (index >= baseIndex)
            {
                index -= baseIndex;
            }

            // Attacks in a stage are used from position 0 up, so the first (attacks - attacksLeft)
            // positions count as used.
            return index < defs[key].attacks - clanWarMember.attacksLeft[key];
        }

        /// <summary>
        /// Returns one slot per attack in the war, with null for unused attacks and for used ones
        /// with no matching report.
        /// </summary>
        public List<BattleReport> GetPlayerAttackBattleReports()
        {
            var playerId = _logic.Data.self.userId;
            var playerClanId = _logic.Clan.id;
            var attackCount = _logic.Queries.GetAttacksCountPerWar();
            var reports = new List<BattleReport>(attackCount);
            var clanBattleReports = _dataCenter.BattleReportsManager.GetClanBattleReports();
            // Sorted newest first, so each slot takes the most recent report where this player of
            // this clan was aggressor and which no earlier slot took.
            clanBattleReports.Sort((b1, b2) => -b1.time.CompareTo(b2.time));
            for (var i = 0; i < attackCount; i++)
            {
                if (IsPlayerAttackUsed(i))
                {
                    var found = false;
                    foreach (var clanBattleReport in clanBattleReports)
                    {
                        if (clanBattleReport.aggressorClanId == playerClanId &&
                            clanBattleReport.aggressorId == playerId &&
                            !reports.Contains(clanBattleReport))
                        {
                            reports.Add(clanBattleReport);
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        reports.Add(null);
                    }
                }
                else
                {
                    reports.Add(null);
                }
            }
            return reports;
        }
    }
}
