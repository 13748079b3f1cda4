/*
 * Keeps the client-side view of the player's clan in step with the shared game logic and turns
 * clan state into scheduled ticks, dialogs and server commands. The constructor subscribes to clan
 * join, removal and change events. Each clan change rebuilds the resource model and re-creates
 * tick events for factory collection, perk research, war stages and matchmaking, and each tick
 * sends its server command when it fires. Dialogs for a removed clan or a finished war are held
 * back while a fight, loading state or loading screen is active, and are shown once the game state
 * changes or the loading screen closes. OnInitializationComplete must run once player data is
 * loaded, because the donate-level tracking and some clan cleanup read `_sharedLogic.Data`.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Server;
using Evtedor.Clan;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Action = System.Action;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Models
{
    public partial class ClanManager
    {
        private readonly ISharedLogic _sharedLogic;
        private readonly DataCenter _dataCenter;
        private readonly GuiManager _guiManager;
        private readonly ITickScheduler _scheduler;

        /// <summary>
        /// Tick handles for the current perk research end and the next factory collection. Each is
        /// disposed and replaced when its time changes, and both are disposed when the clan is
        /// removed.
        /// </summary>
        protected ITickEvent _perkResearchTickEvent;
        protected ITickEvent _factoryResourcesTick;

        /// <summary>
        /// The war ticker is replaced on every war change, and the matchmaking ticker on every clan
        /// change, so each one watches only the latest data.
        /// </summary>
        private ClanWarTicker _warTicker;
        private MatchmakingTicker _matchmakingTicker;
        private readonly ClanInfoManager _clanInfoManager;

        /// <summary>
        /// Deferred dialog data, held until CanShowPendingDialogs allows showing it; a newer report
        /// or removal overwrites an older one that has not been shown yet.
        /// </summary>
        private BattleReport _pendingBattleReport;
        private Pair<bool, string[]> _pendingClanRemovedData;
        /// <summary>
        /// Last known role of the player, null until a role has been read; OnClanRoleChanged
        /// compares against it to detect a demotion.
        /// </summary>
        private ClanMemberRole? _role;
        /// <summary>
        /// Stage keys in war order; indexes into this list decide which stages count as earlier or
        /// later, and the keys look up stage defs.
        /// </summary>
        public static readonly List<string> WAR_STAGES = new List<string> { "scout", "firstPeriod", "secondPeriod" };
        /// <summary>
        /// Highest donate level seen so far; it stays 0 unless OnInitializationComplete or a later
        /// level-up raises it.
        /// </summary>
        private int _oldLevel;

        /// <summary>
        /// The battle reports manager is only used to subscribe to war end reports and is not
        /// stored. If a clan already exists, it is applied at once, as if ClanChanged had fired.
        /// </summary>
        public ClanManager(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager, ITickScheduler scheduler,
            BattleReportsManager battleReportsManager)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _scheduler = scheduler;
            _clanInfoManager = new ClanInfoManager(_sharedLogic);

            _sharedLogic.ClanJoined += OnClanJoined;
            _sharedLogic.ClanRemoved += OnClanRemoved;
            battleReportsManager.WarEndReportReceived += OnWarEndReportReceived;
            _sharedLogic.ClanChanged += OnClanChanged;
            if (_sharedLogic.Clan != null)
            {
                OnClanChanged(_sharedLogic.Clan);
            }
        }

        /// <summary>
        /// Dialogs may be shown only outside fights and loading, and only when no ScreenLoading is
        /// open. The open loading screen is returned so a caller can wait for it to close.
        /// </summary>
        private bool CanShowPendingDialogs(GameState gameState, out ScreenLoading loadingScreen)
        {
            ScreenLoading loading = _guiManager.TryGet<ScreenLoading>();
            loadingScreen = loading;
            return !gameState.IsFight && !gameState.IsLoading && loading == null;
        }

        /// <summary>
        /// Shows the war end window at once when allowed; otherwise stores the report and
        /// subscribes so TryShowPendingDialogs shows it later.
        /// </summary>
        private void OnWarEndReportReceived(BattleReport report)
        {
            ScreenLoading loading;
            if (!CanShowPendingDialogs(GameStateManager.GameState, out loading))
            {
                SubscribeForPendingDialogs(loading);
                _pendingBattleReport = report;
            }
            else
            {
                _guiManager.Show<ClanWarEndWindow>(DisplayMode.Modal, true).Init(report);
            }
        }

        /// <summary>
        /// Overload with no parameters, used as the loading screen's Closed handler; it reads the
        /// current game state.
        /// </summary>
        private void TryShowPendingDialogs()
        {
            TryShowPendingDialogs(GameStateManager.GameState);
        }

        /// <summary>
        /// Handler for game state changes. The subscriptions stay in place after pending data is
        /// shown, and later calls with nothing pending do nothing.
        /// </summary>
        private void TryShowPendingDialogs(GameState gameState)
        {
            ScreenLoading loading;
            if (!CanShowPendingDialogs(gameState, out loading))
            {
                return;
            }

            // The clan-removed message is shown before the war end window, and each pending item
            // is cleared after it is shown so it appears once.
            if (_pendingClanRemovedData != null)
            {
                ShowClanRemovedMessage(_pendingClanRemovedData.Key, _pendingClanRemovedData.Value);
                _pendingClanRemovedData = null;
            }
            if (_pendingBattleReport != null)
            {
                _guiManager.Show<ClanWarEndWindow>(DisplayMode.Modal, true).Init(_pendingBattleReport);
                _pendingBattleReport = null;
            }
        }

        /// <summary>
        /// Clan info lookups are delegated to ClanInfoManager, which was built with the same shared
        /// logic.
        /// </summary>
        public void GetClanInfo(string clanId, bool requestFullData, Action<ClanInfoManager.ClanInfo> onDone,
            bool forceRequest = true)
        {
            _clanInfoManager.GetClanInfo(clanId, requestFullData, onDone, forceRequest);
        }

        public ClanInfoManager.ClanInfo GetCachedClanInfo(string clanId)
        {
            return _clanInfoManager.GetCachedClanInfo(clanId);
        }

        public void StopRequestClanInfo(string clanId)
        {
            _clanInfoManager.StopRequestClanInfo(clanId);
        }

        /// <summary>
        /// Null while the player has no clan.
        /// </summary>
        public ClanData OwnClan
        {
            get { return _sharedLogic.Clan; }
        }

        /// <summary>
        /// Rebuilt on each OnClanChanged and then kept in step with the clan's resource dictionary
        /// through ItemChanged.
        /// </summary>
        public ClanResources Resources { get; private set; }

        /// <summary>
        /// A null clan is ignored here because leaving is handled by OnClanRemoved. For a real
        /// clan, the resource model is rebuilt, the handlers are attached to this clan instance and
        /// every timer is rescheduled from its current values.
        /// </summary>
        private void OnClanChanged(ClanData clan)
        {
            if (clan == null)
            {
                return;
            }
            // Data can still be null during construction; in that case role tracking starts in
            // OnInitializationComplete.
            if (_sharedLogic.Data != null)
            {
                SubscribeToRoleChange();
            }
            // Starts from an empty set and copies each clan resource through SetResource, the same
            // path later ItemChanged updates use.
            Resources = ClanResources.Create(new Dictionary<string, int>());
            foreach (var resource in clan.resources)
            {
                SetResource(resource.Key, resource.Value);
            }

            clan.lastFactoryTimeChanged += OnFactoryTimeChanged;
            // Called directly so the factory tick is scheduled from the current lastFactoryTime,
            // not only on the next change.
            OnFactoryTimeChanged(clan.lastFactoryTime);
            clan.resources.ItemChanged += SetResource;
            clan.perkGradeResearchChanged += ClanOnPerkGradeResearchChanged;
            clan.expChanged += ClanOnExpChanged;
            clan.donateLogsChanged += ClanOnDonateLogsChanged;
            clan.speedupLogsChanged += ClanOnSpeedupLogsChanged;
            clan.lastWarResultInfoChanged += ApplyLastWarResult;

            InitPerkResearchTimer();
            InitClanWar();

            // The previous ticker is disposed so its tick is cancelled and it stops listening to
            // the old clan's events.
            if (_matchmakingTicker != null)
            {
                _matchmakingTicker.Dispose();
            }
            _matchmakingTicker = new MatchmakingTicker(clan, _sharedLogic);

            _dataCenter.ClanGlobalMapView.Init();
        }

        /// <summary>
        /// A null role is ignored. When the player is in the Carrier state, a previous role is
        /// known and that previous role IsUpwards of the new one, the player is sent home and
        /// warned. The new role is stored in every non-null case.
        /// </summary>
        private void OnClanRoleChanged(string role)
        {
            if (role == null)
            {
                return;
            }

            ClanMemberRole crtRole = ClanMemberRole.Create(role);
            if (GameStateManager.GameState.IsCarrier)
            {
                if (this._role.HasValue)
                {
                    if (this._role.Value.IsUpwards(crtRole))
                    {
                        GameStateManager.ReturnHome(() => { });
                        _guiManager.ShowWarning(Locale.TryGet("clan_role_lowered"));
                    }
                }
            }

            _role = crtRole;
        }

        /// <summary>
        /// Asks the server to apply a war result only when it refers to a war the player has not
        /// recorded. A missing lastClanWarId counts as -1, so any real war id goes through; a
        /// matching id is skipped so the same result is not applied twice.
        /// </summary>
        private void ApplyLastWarResult(ClanWarResultServiceData clanWarResult)
        {
            if (clanWarResult == null)
            {
                return;
            }
            if (_sharedLogic.Data.self.lastClanWarId.GetValueOrDefault(-1) == clanWarResult.warId)
            {
                return;
            }
            _sharedLogic.ServerCommands.ApplyLastWarResult();
        }

        /// <summary>
        /// Seeds _oldLevel from the current donate exp so that only later level-ups send a stats
        /// event, then listens for exp changes. Log cleanup, the last war result and role tracking
        /// run only when the player is in a clan.
        /// </summary>
        public void OnInitializationComplete()
        {
            if (_sharedLogic.Data.self.player.clanDonateExp != null)
            {
                // Null or zero donate exp leaves _oldLevel at 0.
                if (_sharedLogic.Data.self.player.clanDonateExp != null &&
                    _sharedLogic.Data.self.player.clanDonateExp > 0)
                {
                    _oldLevel = _sharedLogic.Queries.ClanDonateExpToLevel(_sharedLogic.Data.self.player.clanDonateExp.Value);
                }
            }
            _sharedLogic.Data.self.player.clanDonateExpChanged += OnDonateExpReached;

            if (_sharedLogic.Clan == null)
            {
                return;
            }
            TryCleanDonateLogs();
            TryCleanSpeedupLogs();

            ApplyLastWarResult(_sharedLogic.Clan.lastWarResultInfo);
            SubscribeToRoleChange();
        }

        /// <summary>
        /// Reads the current role first so the first change has something to compare against.
        /// Removing the handler before adding it keeps one subscription even though both
        /// OnClanChanged and OnInitializationComplete call this.
        /// </summary>
        private void SubscribeToRoleChange()
        {
            if (_sharedLogic.Data.self.clanRole != null)
            {
                _role = ClanMemberRole.Create(_sharedLogic.Data.self.clanRole);
            }
            _sharedLogic.Data.self.clanRoleChanged -= OnClanRoleChanged;
            _sharedLogic.Data.self.clanRoleChanged += OnClanRoleChanged;
        }

        /// <summary>
        /// Returns the zero-based index of the player's next attack across all war stages: -1
        /// without a clan or war, and 0 during scout. Otherwise it adds the attacks of earlier
        /// stages to the attacks already used in the current one, capped at the last index. For
        /// example, with 1, 3 and 2 attacks per stage in the second period and 2 left, the result
        /// is 2-2+(1+3)=4; with 0 left it would be 6 and is capped at 6-1=5.
        /// </summary>
        public int GetAttackNumber()
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null)
            {
                return -1;
            }
            if (_sharedLogic.Clan.war.IsScout())
            {
                return 0;
            }
            string selfUserId = _sharedLogic.Data.self.userId;
            string crtStage = _sharedLogic.Clan.war.stage;
            int prevStageAttacks = 0;
            int totalAttacks = 0;
            for (int i = 0; i < WAR_STAGES.Count; i++)
            {
                int stageAttacks = _sharedLogic.Defs.clan.war.stages[WAR_STAGES[i]].attacks;
                // A stage missing from WAR_STAGES gives IndexOf -1, so no stage counts as earlier.
                if (i < WAR_STAGES.IndexOf(crtStage))
                {
                    prevStageAttacks += stageAttacks;
                }
                totalAttacks += stageAttacks;
            }
            int crtStageAttacks = _sharedLogic.Defs.clan.war.stages[crtStage].attacks;
            int attacksLefts = _sharedLogic.Clan.war.members[selfUserId].attacksLeft[crtStage];

            return Math.Min(crtStageAttacks - attacksLefts + prevStageAttacks, totalAttacks - 1);
        }

        /// <summary>
        /// Builds squad models from the squads the player saved for the current attack number,
        /// keyed by squad slot. Returns null when nothing is saved for that attack.
        /// </summary>
        public Dictionary<int, SquadModel> GetCurrentSquads()
        {
            int attackNumber = GetAttackNumber();
            if (_sharedLogic.Data.self.clanWarSquads == null || !_sharedLogic.Data.self.clanWarSquads.ContainsKey(attackNumber))
            {
                return null;
            }

            Dictionary<int, SquadModel> squads = new Dictionary<int, SquadModel>();
            foreach (var squad in _sharedLogic.Data.self.clanWarSquads[attackNumber])
            {
                squads[squad.Key] = new SquadModel(_dataCenter.HeroesModel, squad.Value, squad.Key, null);
            }
            return squads;
        }

        /// <summary>
        /// Takes the field by ref so the caller's field is cleared as well as disposed.
        /// </summary>
        private void DisposeTick(ref ITickEvent evt)
        {
            if (evt != null)
            {
                evt.Dispose();
            }
            evt = null;
        }

        /// <summary>
        /// Any change to the research, whether it starts, is sped up or switches, reschedules the
        /// finalize tick from the new end time.
        /// </summary>
        private void ClanOnPerkGradeResearchChanged(PerkGradeResearch perkGradeResearch)
        {
            InitPerkResearchTimer();
        }

        /// <summary>
        /// Schedules factory collection at lastFactoryTime plus the factoryTickTimeout def; for
        /// example, 1000 and 3600 give a tick at 4600. A null time counts as 0. When the tick
        /// completes, CollectFactoryResources sends the server command.
        /// </summary>
        private void OnFactoryTimeChanged(double? time)
        {
            if (OwnClan == null || OwnClan.id == null)
            {
                return;
            }
            DisposeTick(ref _factoryResourcesTick);
            _factoryResourcesTick = _sharedLogic.GlobalTicks.AddAt(time.GetValueOrDefault() + _sharedLogic.Defs.clan.factoryTickTimeout);
            _factoryResourcesTick.Complete += CollectFactoryResources;
        }

        /// <summary>
        /// Time since the last factory collection, in TimeProvider units and truncated to int; 0
        /// without a clan, and a missing lastFactoryTime counts from 0.
        /// </summary>
        public int GetFactoryTickElapsedTime()
        {
            if (OwnClan != null)
            {
                return (int)(_sharedLogic.TimeProvider.GetTime() - OwnClan.lastFactoryTime.GetValueOrDefault());
            }
            return 0;
        }

        /// <summary>
        /// Depends on Resources being created in OnClanChanged before ItemChanged is subscribed.
        /// </summary>
        private void SetResource(string res, int? value)
        {
            Resources.SetResource(res, value);
        }

        /// <summary>
        /// The factory and research ticks are disposed even when oldClan is null. For a real clan,
        /// a stats event is sent and the clan battle reports are dropped. The player is then told
        /// of the removal right away, after returning home from clan screens, or later through the
        /// pending dialog path.
        /// </summary>
        private void OnClanRemoved(ClanData oldClan, bool kicked, string[] removedHeroes)
        {
            DisposeTick(ref _factoryResourcesTick);
            DisposeTick(ref _perkResearchTickEvent);

            if (oldClan == null)
            {
                return;
            }

            var evt = MellanoStats.CreateEvent<ClanLeftEvent>(false);
            evt.FillClanData(oldClan);
            MellanoStats.SendEvent(evt);

            _dataCenter.BattleReportsManager.RemoveAllClanBattleReports();

            if (GameStateManager.GameState.IsClan || GameStateManager.GameState.IsClanGlobalMap)
            {
                // On the clan screen or global map, the dialogs wait until the return home
                // finishes; this path shows an alert for both kicked and voluntary leaving.
                GameStateManager.ReturnHome(() =>
                {
                    _guiManager.CloseAllDialogs();
                    ShowHeroesRemovedDialog(removedHeroes);
                    _guiManager.ShowAlert(Locale.TryGet(kicked ? "clan_kicked_message" : "clan_left_message"));
                });
                return;
            }

            ScreenLoading loading;
            if (!CanShowPendingDialogs(GameStateManager.GameState, out loading))
            {
                SubscribeForPendingDialogs(loading);
                _pendingClanRemovedData = new Pair<bool, string[]>
                {
                    Key = kicked,
                    Value = removedHeroes
                };
            }
            else
            {
                ShowClanRemovedMessage(kicked, removedHeroes);
            }
        }

        /// <summary>
        /// Watches both game state changes and the loading screen closing, since either can make
        /// CanShowPendingDialogs true. The remove-then-add pairs prevent duplicate handlers when
        /// this is called several times.
        /// </summary>
        private void SubscribeForPendingDialogs(ScreenLoading loading)
        {
            GameStateManager.GameStateChanged -= TryShowPendingDialogs;
            GameStateManager.GameStateChanged += TryShowPendingDialogs;
            if (loading == null)
            {
                return;
            }
            loading.Closed -= TryShowPendingDialogs;
            loading.Closed += TryShowPendingDialogs;
        }

        /// <summary>
        /// Shows nothing for a null or empty hero list.
        /// </summary>
        private void ShowHeroesRemovedDialog(string[] heroes)
        {
            if (heroes != null && heroes.Length > 0)
            {
                _guiManager.Show<HeroRemovedDialog>(DisplayMode.Modal, true).Init(heroes);
            }
        }

        /// <summary>
        /// On the deferred or direct path, only a kick gets a dialog; voluntary leaving shows just
        /// the removed heroes, if there are any.
        /// </summary>
        private void ShowClanRemovedMessage(bool kicked, string[] removedHeroes)
        {
            ShowHeroesRemovedDialog(removedHeroes);
            if (kicked)
            {
                _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true).InitOkDialog("clan_label", "clan_kicked_message", "close_button");
            }
        }

        /// <summary>
        /// Fills the join stats event from _sharedLogic.Clan as it is when ClanJoined fires.
        /// </summary>
        private void OnClanJoined(string clanId)
        {
            var evt = MellanoStats.CreateEvent<ClanJoinEvent>(false);
            evt.FillClanData(_sharedLogic.Clan);
            MellanoStats.SendEvent(evt);
        }

        /// <summary>
        /// Attaches one-shot handlers: whichever of ClanChanged or ClanCreateError fires first
        /// removes both, then calls onDone or onError. The delegates start as null so each lambda
        /// can remove the other. onDone is not passed to ExecuteCommand; it fires only after the
        /// clan change arrives.
        /// </summary>
        public void CreateClan(string name, string desc, bool open, int minLevel, int minRating, int logo, bool spendReal,
            Action onDone, Action<string> onError)
        {
            Action<ClanData> onClanChanged = null;
            Action<string> onClanCreateError = null;

            onClanChanged = (ClanData clan) =>
            {
                _sharedLogic.ClanChanged -= onClanChanged;
                _sharedLogic.ClanCreateError -= onClanCreateError;
                // A null clan change still removes both handlers, but calls neither onDone nor
                // onError.
                if (clan == null)
                {
                    return;
                }
                var evt = MellanoStats.CreateEvent<ClanCreatedEvent>(false);
                evt.FillClanData(clan);
                MellanoStats.SendEvent(evt);

                if (onDone != null)
                {
                    onDone();
                }
            };

            onClanCreateError = (string error) =>
            {
                _sharedLogic.ClanChanged -= onClanChanged;
                _sharedLogic.ClanCreateError -= onClanCreateError;

                if (onError != null)
                {
                    onError(error);
                }
            };

            _sharedLogic.ClanChanged += onClanChanged;
            _sharedLogic.ClanCreateError += onClanCreateError;

            ExecuteCommand(() => _sharedLogic.Commands.CreateClan(name, desc, open, minLevel, minRating, logo, spendReal), null);
        }

        /// <summary>
        /// Only a rise in level sends an event; drops leave _oldLevel unchanged. The event carries
        /// newLevel + 1, so moving from level 2 to 3 reports 4. Null exp counts as 0.
        /// </summary>
        private void OnDonateExpReached(int? exp)
        {
            int newLevel = _sharedLogic.Queries.ClanDonateExpToLevel(exp == null ? 0 : (int)exp);
            if (newLevel > _oldLevel)
            {
                _oldLevel = newLevel;
                ClanDonateLevelEvent evt = MellanoStats.CreateEvent<ClanDonateLevelEvent>(false);
                evt.NewLevel = newLevel + 1;
                MellanoStats.SendEvent(evt);
            }
        }

        /// <summary>
        /// True as soon as any donateable resource has no limit left at the player's donate level.
        /// Usage with no entry counts as 0; for example, a limit of 500 with 500 used leaves 0 and
        /// returns true.
        /// </summary>
        public bool DonateLimitReached()
        {
            ClanDonateLevelDef levelDef = _sharedLogic.Queries.GetClanDonateLevelDef();
            foreach (var limitResource in Resources.DonateableResources)
            {
                int usedResource = 0;
                if (_sharedLogic.Data.self.clanDonateResources != null)
                {
                    _sharedLogic.Data.self.clanDonateResources.TryGetValue(limitResource, out usedResource);
                }
                int limitLeft = levelDef.limitResources[limitResource] - usedResource;
                if (limitLeft <= 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each server-command wrapper below sends its command at once and runs the optional onDone
        /// when the returned task completes.
        /// </summary>
        public void ChangeClan(string desc, bool open, int minLevel, int minRating, int logo, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClan(desc, open, minLevel, minRating, logo), onDone);
        }

        public void JoinClan(string clanId, string message, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.JoinClan(clanId, message), onDone);
        }

        public void WithdrawRequest(Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.WithdrawClanRequest(), onDone);
        }

        public void LeaveClan(Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.LeaveClan(), onDone);
        }

        public void RemoveClan(Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RemoveClan(), onDone);
        }

        public void ChangeClanLeader(string userId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClanLeader(userId), onDone);
        }

        public void AcceptClanRequest(string requestId)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.AcceptClanRequest(requestId), null);
        }

        public void RejectClanRequest(string requestId)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RejectClanRequest(requestId), null);
        }

        public void ChangeRole(string userId, ClanMemberRole role)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ChangeClanMemberRole(userId, role.ToString()), null);
        }

        public void RemoveClanMember(string memberId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.RemoveClanMember(memberId), onDone);
        }

        public void CreateCarrier()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.CreateCarrier(), null);
        }

        /// <summary>
        /// Also the completion handler of the factory tick set in OnFactoryTimeChanged.
        /// </summary>
        public void CollectFactoryResources()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.CollectFactoryResources(), null);
        }

        /// <summary>
        /// The research's end time has come: the server finalizes the researched grade.
        /// </summary>
        private void OnPerkResearchTick()
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.FinalizeResearchPerkGrade(), null);
        }

        public void SpeedupClanMapItemState(int mapItemId, double speedupValue)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.SpeedupClanMapItemState(mapItemId, speedupValue), null);
        }

        public void DonateResources(Dictionary<string, int> resources, bool spendReal, bool useLimits, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.DonateResources(resources, spendReal, useLimits), onDone);
        }

        public void ResearchPerkPackNextGrade(string treeId, string packId, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.ResearchPerkPackNextGrade(treeId, packId), onDone);
        }

        public void SpeedupPerkResearch(double speedupValue, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.SpeedupPerkResearch(speedupValue), onDone);
        }

        public void UseClanWarRewards(string resType, Action onDone)
        {
            ExecuteServerCommand(() => _sharedLogic.ServerCommands.UseClanWarReward(resType), onDone);
        }

        /// <summary>
        /// The command runs immediately. onDone is attached to Complete without checking the task's
        /// result.
        /// </summary>
        private void ExecuteServerCommand(Func<IProcessingTask> command, Action onDone)
        {
            IProcessingTask task = command.Invoke();
            task.Complete += _ =>
            {
                if (onDone != null)
                {
                    onDone();
                }
            };
        }

        /// <summary>
        /// Unlike ExecuteServerCommand, this runs the command through Commands.ExecuteAndSendBatch
        /// and waits on the returned batch task.
        /// </summary>
        private void ExecuteCommand(Action command, Action onDone)
        {
            SendBatchTask task = _sharedLogic.Commands.ExecuteAndSendBatch(command, true);
            task.Complete += (IProcessingTask processingTask) =>
            {
                if (onDone != null)
                {
                    onDone();
                }
            };
        }

        /// <summary>
        /// Passes a null member to ClanMemberRole.Create when there is no clan or the player is not
        /// in its member list.
        /// </summary>
        public ClanMemberRole GetSelfRole()
        {
            ClanMember member = null;
            if (_sharedLogic.Clan != null)
            {
                _sharedLogic.Clan.members.TryGetValue(_sharedLogic.Data.self.userId, out member);
            }
            return ClanMemberRole.Create(member);
        }

        /// <summary>
        /// Requires a clan; the war passed along may be null.
        /// </summary>
        public WarMapRestriction GetSelfMapRestriction()
        {
            return new WarMapRestriction(GetSelfRole(), _sharedLogic.Clan.war);
        }

        /// <summary>
        /// Subscribes to war changes and applies the current war at once so a war already in
        /// progress gets a ticker.
        /// </summary>
        private void InitClanWar()
        {
            if (_sharedLogic.Clan == null)
            {
                return;
            }

            _sharedLogic.Clan.warChanged += OnWarChanged;
            OnWarChanged(_sharedLogic.Clan.war);
        }

        /// <summary>
        /// The old ticker is always disposed; a new one is created only when there is a war.
        /// </summary>
        private void OnWarChanged(ClanWarData war)
        {
            if (_warTicker != null)
            {
                _warTicker.Dispose();
            }
            if (war != null)
            {
                _warTicker = new ClanWarTicker(war, _sharedLogic);
            }
        }

        /// <summary>
        /// Does nothing when there is no clan or no running research. Otherwise it replaces the
        /// tick with one at the research end time on _scheduler, which asks the server to finalize
        /// the grade when it fires.
        /// </summary>
        private void InitPerkResearchTimer()
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.perkGradeResearch == null)
            {
                return;
            }
            DisposeTick(ref _perkResearchTickEvent);
            _perkResearchTickEvent = _scheduler.AddAt(_sharedLogic.Clan.perkGradeResearch.endTime);
            _perkResearchTickEvent.Complete += OnPerkResearchTick;
        }

        /// <summary>
        /// Time left is the tick's ExpiresAt minus the current time, truncated to long; it is 0
        /// when no research tick exists.
        /// </summary>
        public long GetPerkResearchTimeLeft()
        {
            if (this._perkResearchTickEvent != null)
            {
                return (long)this._perkResearchTickEvent.ExpiresAt -
                     this._sharedLogic.TimeProvider.GetTime();
            }

            return 0;
        }

        /// <summary>
        /// Uses the running research's grade def, so it requires a research in progress. The
        /// speedup amount and the grade's full research time go to GetSpeedUpCost, and the "real"
        /// entry is returned.
        /// </summary>
        public int GetPerkSpeedupCost(long value)
        {
            ClanPerkGradeDef perk = _sharedLogic.Queries.GetClanPerkGrade(_sharedLogic.Clan.perkGradeResearch.treeId,
                _sharedLogic.Clan.perkGradeResearch.packId,
                _sharedLogic.Clan.perkGradeResearch.gradeIndex);

            return _sharedLogic.Queries.GetSpeedUpCost((int) value, (int) perk.researchTime)["real"];
        }

        /// <summary>
        /// For the speedup option at index, decides the amount, whether it finishes the research
        /// and whether it is offered. An option larger than the time left becomes a finishing
        /// option set to exactly the time left, if it is the first option or the previous option
        /// still fits. Otherwise it is disabled. For example, with options 60000, 300000 and 900000
        /// and 200000 left, they give 60000, a finish at 200000, and disabled. The cost is computed
        /// in every case.
        /// </summary>
        public void GetPerkSpeedUpValues(int index, out long speedupValue, out int cost, out bool finish, out bool enabled)
        {
            long timeLeft = (long) _sharedLogic.Clan.perkGradeResearch.endTime - _sharedLogic.TimeProvider.GetTime();
            speedupValue = _sharedLogic.Defs.commonVariables.speedupValues[index];
            enabled = true;
            finish = false;

            if (speedupValue > timeLeft)
            {
                long prevSpeedupValue = -1;
                if (index - 1 >= 0)
                {
                    prevSpeedupValue =
                        _sharedLogic.Defs.commonVariables.speedupValues[index - 1];
                }

                if (prevSpeedupValue == -1 || prevSpeedupValue <= timeLeft)
                {
                    speedupValue = timeLeft;
                    finish = true;
                }
                else
                {
                    enabled = false;
                }
            }

            cost = GetPerkSpeedupCost(speedupValue);
        }

        /// <summary>
        /// Opens the speedup dialog priced in "real". Confirming sends SpeedupPerkResearch with the
        /// amount computed here, and onSpeedup runs when that command completes.
        /// </summary>
        public void SpeedupPerk(int index, Action onSpeedup)
        {
            long speedupValue;
            int cost;
            bool finish;
            bool enabled;

            GetPerkSpeedUpValues(index, out speedupValue, out cost, out finish, out enabled);

            PlayerResources price = new PlayerResources();
            price.SetResource("real", cost);
            Action onSpeedUpClanResearch = () =>
            {
                SpeedupPerkResearch(speedupValue, onSpeedup);
            };
            string desc;

            if (finish)
            {
                desc = Locale.TryGet("speedup_dialog_desc_finish");
            }
            else
            {
                // The non-finishing text shows the formatted speedup time and the player's current
                // "real" balance.
                desc = Locale.TryGet("speedup_dialog_desc", Converter.MsToFormatedString(speedupValue, false, false), _dataCenter.PlayerModel.GetResource("real"));
            }

            SpeedupDialog.Show(_guiManager, Locale.TryGet("speedup_dialog_title"), desc, price, null, onSpeedUpClanResearch);
        }

        /// <summary>
        /// Reads the clan's raw resource dictionary, not the Resources model; a missing resource
        /// gives 0. Requires a clan.
        /// </summary>
        public int GetResource(string resourceName)
        {
            if (!_sharedLogic.Clan.resources.ContainsKey(resourceName))
            {
                return 0;
            }
            return _sharedLogic.Clan.resources[resourceName];
        }

        /// <summary>
        /// Returns the first item with this defId in the map's value order, or null.
        /// </summary>
        public MapItem GetFirstMapItem(string defId)
        {
            foreach (var item in _sharedLogic.Clan.map.items.Values)
            {
                if (item.defId == defId)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Counts clan level defs from the start whose exp threshold is at or below exp, and stops
        /// at the first higher one. For example, thresholds 0, 100 and 300 give 2 for exp 150 and 1
        /// for exp 0.
        /// </summary>
        public int GetLevel(int exp)
        {
            int result = 0;
            foreach (ClanLevelDef clanLevel in _sharedLogic.Defs.clanLevels)
            {
                if (exp < clanLevel.exp)
                {
                    break;
                }
                result++;
            }

            return result;
        }

        public int GetCurrentLevel()
        {
            return GetLevel(_sharedLogic.Clan.exp);
        }

        /// <summary>
        /// Passes on the clan's exp changes to outside listeners.
        /// </summary>
        public event Action<int> OnExpChanged;

        private void ClanOnExpChanged(int exp)
        {
            // The local copy keeps a listener that unsubscribes during the call from nulling the
            // delegate between the check and the call.
            Action<int> copy = OnExpChanged;
            if (copy != null)
            {
                copy(exp);
            }
        }

        /// <summary>
        /// A dock counts as present only when dockLevel is set and not negative.
        /// </summary>
        public bool HasDock()
        {
            return _sharedLogic.Data.self.dockLevel != null && _sharedLogic.Data.self.dockLevel.GetValueOrDefault() >= 0;
        }

        /// <summary>
        /// False if adding any resource would go above its capacity. A resource with no clan limit
        /// has capacity 0, so any positive amount of it fails. Capacity is read through the
        /// ClanManager held by DataCenter.
        /// </summary>
        public bool CanPassResourcesLimits(PlayerResources resourcesToAdd)
        {
            foreach (var resource in resourcesToAdd)
            {
                int resourceCapacity = _dataCenter.ClanManager.GetResourceCapacity(resource.Key);
                int resultResourceCount = Resources[resource.Key] + resource.Value;
                if (resultResourceCount > resourceCapacity)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uses &gt;=, so reaching capacity exactly already counts as filled;
        /// CanPassResourcesLimits allows reaching it.
        /// </summary>
        public bool IsStorageFilledForTribute(string resType, int value)
        {
            int storageSize = 0;
            storageSize = _dataCenter.ClanManager.GetResourceCapacity(resType);
            return GetResource(resType) + value >= storageSize;
        }

        public bool IsResourcesEnough(PlayerResources requireResources, out PlayerResources deficitResources)
        {
            return Resources.IsEnough(requireResources, out deficitResources);
        }

        /// <summary>
        /// Returns the grade after the player's current one in this pack: grades[0] when none is
        /// researched (index -1), and null when the last grade is reached. For example, with 3
        /// grades and index 2, it returns null.
        /// </summary>
        public ClanPerkGradeDef GetNextGradeDef(string treeId, string packId)
        {
            int gradeIndex = GetGradeIndex(treeId, packId);

            ClanPerksTreeDef treeDef = _sharedLogic.Defs.clanPerksTrees[treeId];
            ClanPerksPackDef packDef = treeDef.packs[packId];

            ClanPerkGradeDef nextGrade = null;

            if (gradeIndex + 1 < packDef.grades.Length)
            {
                nextGrade = packDef.grades[gradeIndex + 1];
            }

            return nextGrade;
        }

        /// <summary>
        /// -1 means the player has no entry for this tree or for this pack in it.
        /// </summary>
        public int GetGradeIndex(string treeId, string packId)
        {
            int currentIdex = -1;

            Dictionary<string, int> tree = null;
            if (_sharedLogic.Data.self.clanPerksTrees != null &&
                _sharedLogic.Data.self.clanPerksTrees.ContainsKey(treeId))
            {
                tree = _sharedLogic.Data.self.clanPerksTrees[treeId];
            }
            else
            {
                return currentIdex;
            }

            if (tree.ContainsKey(packId))
            {
                currentIdex = tree[packId];
            }

            return currentIdex;
        }

        /// <summary>
        /// The donate and speedup log handlers only raise a dirty flag. Readers take it with the
        /// matching Consume method, which returns the flag and resets it; it starts true so the
        /// first read asks for an update.
        /// </summary>
        private void ClanOnDonateLogsChanged(DonateLog[] donateLogs)
        {
            this._needUpdateDonateTop = true;
        }

        public bool _needUpdateDonateTop = true;

        public bool ConsumeNeedUpdateDonateTop()
        {
            var needUpdateDonateTopCopy = this._needUpdateDonateTop;
            this._needUpdateDonateTop = false;
            return needUpdateDonateTopCopy;
        }

        private void ClanOnSpeedupLogsChanged(SpeedupLog[] logs)
        {
            _needUpdateSpeedupTop = true;
        }

        public bool _needUpdateSpeedupTop = true;

        public bool ConsumeNeedUpdateSpeedupTop()
        {
            var needUpdateCopy = this._needUpdateSpeedupTop;
            this._needUpdateSpeedupTop = false;
            return needUpdateCopy;
        }

        /// <summary>
        /// Sends one cleanup request, stamped with the start of the current week, as soon as any
        /// log dated at or before that start is found. Requires a clan.
        /// </summary>
        private void TryCleanDonateLogs()
        {
            DonateLog[] logs = _sharedLogic.Clan.donateLogs;

            if (logs == null)
            {
                return;
            }

            long weekStartTime = Converter.GetUnixTimeFromDateTime(Converter.GetStartOfWeekDateTime());

            foreach (DonateLog log in logs)
            {
                if (weekStartTime >= log.time)
                {
                    _sharedLogic.ServerCommands.TryToCleanDonateLogs(weekStartTime);
                    return;
                }
            }
        }

        /// <summary>
        /// Same rule as TryCleanDonateLogs, applied to speedup logs.
        /// </summary>
        private void TryCleanSpeedupLogs()
        {
            SpeedupLog[] logs = _sharedLogic.Clan.speedupLogs;

            if (logs == null)
            {
                return;
            }

            long weekStartTime = Converter.GetUnixTimeFromDateTime(Converter.GetStartOfWeekDateTime());
            foreach (SpeedupLog log in logs)
            {
                if (weekStartTime >= log.time)
                {
                    _sharedLogic.ServerCommands.TryToCleanSpeedupLogs(weekStartTime);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds the time left in the current stage to the full durations of every later stage in
        /// WAR_STAGES. For example, in firstPeriod with 1000 left, the result is 1000 plus the
        /// secondPeriod duration. A stage missing from the list gives index -1, so every stage's
        /// duration is added. Requires an active war.
        /// </summary>
        public long GetWarEndTimeLeft()
        {
            long timeLeft = 0;

            timeLeft += (long) _sharedLogic.Clan.war.stageEndTime - _sharedLogic.TimeProvider.GetTime();
            string crtStage = _sharedLogic.Clan.war.stage;

            int currentStageIndex = ClanManager.WAR_STAGES.IndexOf(crtStage);

            for (int i = currentStageIndex + 1; i < WAR_STAGES.Count; ++i)
            {
                timeLeft += (long) _sharedLogic.Defs.clan.war.stages[WAR_STAGES[i]].duration;
            }

            return timeLeft;
        }

        /// <summary>
        /// Null when the clan has no unused war reward.
        /// </summary>
        public ClanResources GetClanWarUnusedResources()
        {
            if (_sharedLogic.Clan.unusedReward != null)
            {
                return ClanResources.Create(_sharedLogic.Clan.unusedReward);
            }
            return null;
        }

        /// <summary>
        /// Keeps the model's resource order but lists only resources the clan has a limit for; the
        /// list is empty when there are no limits.
        /// </summary>
        public IEnumerable<string> GetOrderedAvailableResources()
        {
            List<string> resources = new List<string>();
            if (_sharedLogic.Clan.resourceLimits != null)
            {
                foreach (string resource in Resources.ResourceOrder)
                {
                    if (_sharedLogic.Clan.resourceLimits.ContainsKey(resource))
                    {
                        resources.Add(resource);
                    }
                }
            }
            return resources;
        }

        /// <summary>
        /// Capacity is the clan limit scaled by the BuildingStore perk value, truncated to int; for
        /// example, 1000 with 0.25 gives 1250. It is 0 without a clan or a limit for this resource.
        /// </summary>
        public int GetResourceCapacity(string resourceType)
        {
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.resourceLimits == null ||
                !_sharedLogic.Clan.resourceLimits.ContainsKey(resourceType))
            {
                return 0;
            }
            int value = _sharedLogic.Clan.resourceLimits[resourceType];
            double perkValue = _sharedLogic.Queries.GetPerksValueFromSelf("BuildingStore", resourceType);
            return (int) (value + value * perkValue);
        }

        /// <summary>
        /// Holds one tick at the current war stage's end and moves it whenever stageEndTime
        /// changes. When it fires, the server is asked to advance the war. Dispose cancels the tick
        /// and unsubscribes from the war.
        /// </summary>
        private class ClanWarTicker : IDisposable
        {
            private readonly ClanWarData _war;
            private readonly ISharedLogic _logic;
            private ITickEvent _tick;

            public ClanWarTicker(ClanWarData war, ISharedLogic logic)
            {
                _war = war;
                _logic = logic;
                war.stageEndTimeChanged += OnStageEndTimeChanged;
                OnStageEndTimeChanged(war.stageEndTime);
            }

            private void OnStageEndTimeChanged(double time)
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }
                _tick = _logic.GlobalTicks.AddAt(time);
                _tick.Complete += () => _logic.ServerCommands.TickClanWar();
            }

            public void Dispose()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }
                _war.stageEndTimeChanged -= OnStageEndTimeChanged;
            }
        }

        /// <summary>
        /// Keeps one tick at the earliest of the enemy search time and the expiry times of the
        /// received and sent war invitations. When it fires, the server is asked to advance
        /// matchmaking. Any change to those three values reschedules it.
        /// </summary>
        private class MatchmakingTicker : IDisposable
        {
            private ClanData _clan;
            private ISharedLogic _logic;
            private ITickEvent _tick;

            public MatchmakingTicker(ClanData clan, ISharedLogic logic)
            {
                _clan = clan;
                _logic = logic;

                UpdateTick();

                _clan.findingEnemyChanged += OnFindingEnemyChanged;
                _clan.warInvitationChanged += OnInvitationChanged;
                _clan.sentWarInvitationChanged += OnInvitationChanged;
            }

            private void OnInvitationChanged(ClanWarInvitation invitation)
            {
                UpdateTick();
            }

            private void OnFindingEnemyChanged(double? findingEnemy)
            {
                UpdateTick();
            }

            private void UpdateTick()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                // For example, findingEnemy 500 and a received invitation expiring at 300 give a
                // tick at 300. With all three absent, no tick is scheduled.
                double? time = _clan.findingEnemy;
                if (_clan.warInvitation != null)
                {
                    if (time == null || time > _clan.warInvitation.expireTime)
                    {
                        time = _clan.warInvitation.expireTime;
                    }
                }

                if (_clan.sentWarInvitation != null)
                {
                    if (time == null || time > _clan.sentWarInvitation.expireTime)
                    {
                        time = _clan.sentWarInvitation.expireTime;
                    }
                }

                if (time != null)
                {
                    _tick = _logic.GlobalTicks.AddAt(time.Value);
                    _tick.Complete += () => _logic.ServerCommands.TickMatchmaking();
                }
            }

            public void Dispose()
            {
                if (_tick != null)
                {
                    _tick.Dispose();
                }

                _clan.findingEnemyChanged -= OnFindingEnemyChanged;
                _clan.warInvitationChanged -= OnInvitationChanged;
                _clan.sentWarInvitationChanged -= OnInvitationChanged;
            }
        }
    }
}
