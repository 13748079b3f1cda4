/*
 * Runs a battle taken from the map screens. It either loads straight from a data provider, or
 * first asks the server to lock the target map and then switches to it. A single loading queue
 * loads the prefabs, the location, the battle and the audio behind a loading screen. When the
 * queue completes, the manager takes the visualizer, action storage and battle tool from the init
 * task, shows the battle screen and advances the shared battle state from Update each frame. When
 * the visualizer reports the end, the handler chosen at start runs: it either only raises End, or
 * it sends the recorded actions in a server batch, reports analytics and shows a result dialog.
 */
using System;
using System.Collections.Generic;
using Elravan.Gui;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Elravan.Social;
using Elravan.Common;
using Elravan.Resources;
using Elravan.Audio;
using Elravan.Locale;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using ScreenPreview = Evtedor.Gui.Controllers.PreviewScreens.ScreenPreview;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Elravan.Server;
using Evtedor.Server;
using Evtedor.Views.Behaviours;
using haxe.ds;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evtedor.Battle.Initialization
{
    public class BattleManager : IBattleManager
    {
        /// <summary>
        /// Auto-sending on this queue is switched off in BeforeSwitchingToMap and switched back on
        /// in OnBattleEnded and Uninit; the end-of-battle batch is sent explicitly with SendBatch.
        /// </summary>
        protected readonly ProcessingQueue _processingQueue;
        protected readonly ISharedLogic _logic;
        protected readonly GuiManager _guiManager;
        protected readonly DataCenter _dataCenter;

        /// <summary>
        /// Set by Init or BeforeSwitchingToMap, fed with the queue's progress in StartQueue, then
        /// closed and cleared in OnQueueComplete.
        /// </summary>
        protected ScreenLoading _screenLoading;
        private ScreenBattle _battleScreen;
        private BattleVisualizer _battleVisualizer;

        private ActionEntryStorage _actionStorage;
        private BattleTool _battleTool;
        /// <summary>
        /// Environment.TickCount at the previous Update, used to measure the milliseconds that
        /// passed since then.
        /// </summary>
        private float _battleSyncTime;

        private LevelEventHandler _level;
        protected GameObject _location;
        private LoadingQueue _queue;
        private InitBattleTask _initBattleTask;
        private SendBatchTask _endBattleBatch;
        private LoadLocationTask _loadLocationTask;
        private string _cellId;
        protected string _mapId;
        private bool _spendReal;
        /// <summary>
        /// Battle time in milliseconds, built up from frame deltas scaled by Time.timeScale and
        /// passed to the battle state each frame; reset to 0 when the queue completes.
        /// </summary>
        private int _lastSyncTyme;
        /// <summary>
        /// Haxe-serialized defs and initial state, captured when SwitchToBattleTask completes, so
        /// they are set only on the map-switching path; SaveReplay unserializes them into the
        /// replay.
        /// </summary>
        protected string _serializedDefs;
        protected string _serializedState;
        /// <summary>
        /// Reward returned by the BattleEnd command; read by the victory analytics and the end
        /// dialog, and cleared in Uninit.
        /// </summary>
        protected evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult _actualReward;
        private BattleTimeManager _timeManager;
        /// <summary>
        /// -1 means the battle is not from a battle report; FillSquadsData, InitBattleEndDialog and
        /// Init test for this value.
        /// </summary>
        private int _battleReportId = -1;
        private ApplicationPauseProvider _pauseProvider;
        /// <summary>
        /// Chosen by the start path: EndBattle for the data-provider Init, SendEndBattleBatch when
        /// switching to a map. OnBattleEnded calls it.
        /// </summary>
        protected Action _battleEndHandler;
        /// <summary>
        /// True when the open cell carries an NPC map id; such battles skip the map lock and report
        /// the map id as the defender.
        /// </summary>
        private bool _isNpc;

        public BattleManager(ProcessingQueue processingQueue, ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter)
        {
            _processingQueue = processingQueue;
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            // Speed steps handed to the time manager; GetCurrentSpeed and ChangeSpeed only
            // delegate to it.
            _timeManager = new BattleTimeManager(new float[]{ 1f, 2, 4});
        }

        public event Action End;
        public event Action Error;
        public event Action BattleCanceled;
        public event Action BattleStarted;
        public event Action<BattleVisualizer> SwitchBattleComplete;

        /// <summary>
        /// Starts a battle from a ready data provider, with no server lock and no end batch; at the
        /// end, only the global ticks resume and End is raised.
        /// </summary>
        public void Init(IBattleDataProvider dataProvider)
        {
            InvokeBattleStartedEvent();
            // Reuses a loading screen that is already shown, and opens one only if none exists.
            _screenLoading = _guiManager.TryGet<ScreenLoading>() ?? _guiManager.Show<ScreenLoading>(DisplayMode.Hide);

            // The map model and views are disposed before the battle is loaded into the scene.
            _dataCenter.MapModel.Dispose();
            _dataCenter.MapView.Dispose();
            _dataCenter.LocationView.Dispose();

            _battleEndHandler = EndBattle;
            StartQueue(dataProvider, null);
        }

        /// <summary>
        /// Stores the battle source, then works out the opponent clan id. It comes from the open
        /// cell when a cell id is given, or from the report's aggressor when only the report id is
        /// set (not -1). With neither, npcId stays null.
        /// </summary>
        public void Init(string cellId, int battleReportId, string mapId, bool spendReal)
        {
            _cellId = cellId;
            _battleReportId = battleReportId;
            _mapId = mapId;
            _spendReal = spendReal;
            _isNpc = false;

            string npcId = null;
            if (!string.IsNullOrEmpty(_cellId))
            {
                GlobalMapItem cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
                if(cell != null)
                {
                    npcId = cell.PlayerClanId;

                    if (!string.IsNullOrEmpty(cell.NpcMapId))
                    {
                        _isNpc = true;
                    }
                }
            }
            else if (battleReportId != -1)
            {
                npcId = _logic.Data.self.battleReports[_battleReportId].aggressorClanId;
            }

            // NPC cells switch to the map at once; all others first send LockMap and continue in
            // OnInitialBatchComplete.
            if (_isNpc)
            {
                StartSwitchingToMap(_cellId, _battleReportId);
                return;
            }

            BatchOverlayPresenter batchPresenter = new BatchOverlayPresenter(_guiManager);
            ServerCommandTask lockMap = _logic.ServerCommands.LockMap(_mapId, npcId);
            batchPresenter.ShowOverlay(lockMap, OnInitialBatchComplete);
        }

        /// <summary>
        /// Expects the response to hold a "services" array of dictionaries, each with a "type" and
        /// a "data" entry. Only the first "lockMap" entry counts: the status "ready" starts the
        /// switch, and any other status is shown as a locale key. For example,
        /// {"services":[{"type":"lockMap","data":{"status":"ready"}}]} switches to the map. A
        /// missing array or a missing lockMap entry shows "noService".
        /// </summary>
        private void OnInitialBatchComplete(IProcessingTask task)
        {
            if (task.Response == null || !task.Response.ContainsKey("services"))
            {
                ShowErrorMessage("noService");
                return;
            }

            Dictionary<string, object>[] serviceResponses = task.Response["services"] as Dictionary<string, object>[];
            if (serviceResponses == null)
            {
                ShowErrorMessage("noService");
                return;
            }

            foreach (Dictionary<string, object> serviceResponse in serviceResponses)
            {
                string service = (string)serviceResponse["type"];
                if (service == "lockMap")
                {
                    Dictionary<string, object> lockResponse = (Dictionary<string, object>)serviceResponse["data"];
                    string status = (string)lockResponse["status"];

                    if (status == "ready")
                    {
                        StartSwitchingToMap(_cellId, _battleReportId);
                    }
                    else
                    {
                        ShowErrorMessage(status);
                    }

                    return;
                }
            }

            ShowErrorMessage("noService");
        }

        /// <summary>
        /// Raises BattleCanceled before showing a modal OK dialog; errorId is used as the locale
        /// key for the message text.
        /// </summary>
        protected SimpleDialog ShowErrorMessage(string errorId)
        {
            if (BattleCanceled != null)
                BattleCanceled();
            
            Debug.Log("Lock error : " + errorId);
            SimpleDialog lockErrorDialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            lockErrorDialog.InitOkDialog(Locale.TryGet("lockErrorCaption"), Locale.TryGet(errorId), Locale.TryGet("ok_button"));
            return lockErrorDialog;
        }

        protected void InvokeBattleStartedEvent()
        {
            if(BattleStarted != null)
                BattleStarted();
        }

        /// <summary>
        /// Closes the current screens, shows a loading screen and stops auto-sending. It also
        /// selects SendEndBattleBatch as the end handler, so battles started this way finish
        /// through a server batch.
        /// </summary>
        protected void BeforeSwitchingToMap()
        {
            InvokeBattleStartedEvent();
            //закрывем тот экран на котором работаем для плавного перехода к битве, ниже - на битве.
            _guiManager.TryGet<ScreenLocal>(screen => screen.Close());
            _guiManager.TryGet<ScreenGlobal>(screen => screen.Close());
            _guiManager.TryGet<ScreenMain>(screen => screen.Close());
            _guiManager.TryGet<ScreenMine>(screen => screen.Close());
            _guiManager.TryGet<ScreenPreview>(screen => screen.Close());
            _guiManager.TryGet<ScreenReplay>(screen => screen.Close());

            _screenLoading = _guiManager.Show<ScreenLoading>(DisplayMode.Hide);
            // From here on, commands stay queued until SendEndBattleBatch sends them together.
            _processingQueue.SetAutoSending(false);

            _dataCenter.MapModel.Dispose();
            _dataCenter.MapView.Dispose();
            _dataCenter.LocationView.Dispose();

            _battleEndHandler = SendEndBattleBatch;
        }

        /// <summary>
        /// Issues the start command in shared logic before the switch task is built. When _cellId
        /// is set it wins over the report id; otherwise the report battle is started.
        /// </summary>
        protected void StartSwitchingToMap(string cellId, int battleReportId)
        {
            BeforeSwitchingToMap();

            if (_cellId != null)
                _logic.Commands.StartCellBattle(_cellId, _spendReal);
            else
                _logic.Commands.StartBattleReportBattle(_battleReportId, _spendReal);

            SwitchToBattleTask switchToBattleTask = new SwitchToBattleTask(_dataCenter, _logic, _processingQueue, _mapId, cellId, battleReportId);
            // Captures defs and initial state as soon as the switch task finishes, so a replay can
            // be written if the end batch fails.
            switchToBattleTask.Complete += task =>
                {
                    SwitchToBattleTask t = task as SwitchToBattleTask;
                    _serializedDefs = haxe.Serializer.run(t.Defs);
                    _serializedState = haxe.Serializer.run(t.InitState);
                };

            // The switch task serves as the data provider and is also added to the queue ahead of
            // the tasks that read from it.
            StartQueue(switchToBattleTask, new ILoadingTask[]{ switchToBattleTask });
        }

        /// <summary>
        /// Builds a fresh queue. Later tasks take earlier ones in their constructors: units depend
        /// on extraction, the effect manager on extraction and both prefab tasks, and
        /// InitBattleTask on map items and the effect manager. OnQueueComplete reads results from
        /// _initBattleTask and _loadLocationTask, so both are kept in fields.
        /// </summary>
        protected void StartQueue(IBattleDataProvider dataProvider, IEnumerable<ILoadingTask> initialTasks = null)
        {
            ResourceStorage.Instance.ClearCounters();
            _queue = new LoadingQueue(1, false, TaskQueueMode.OnlyMain);

            if (initialTasks != null)
                foreach (ILoadingTask task in initialTasks)
                    _queue.Add(task);

            ExtractPreloadDataTask extractTask = new ExtractPreloadDataTask(dataProvider);
            _queue.Add(extractTask);

            LoadUnitPrefabsTask loadUnitsPrefabsTask = new LoadUnitPrefabsTask(dataProvider, extractTask);
            _queue.Add(loadUnitsPrefabsTask);

            LoadMapItemPrefabsTask loadMapItemPrefabsTask = new LoadMapItemPrefabsTask(dataProvider);
            _queue.Add(loadMapItemPrefabsTask);

            InitBattleEffectManagerTask loadEffectPrefabsTask = new InitBattleEffectManagerTask(extractTask, loadUnitsPrefabsTask, loadMapItemPrefabsTask);
            _queue.Add(loadEffectPrefabsTask);

			_loadLocationTask = new LoadLocationTask(dataProvider);
            _queue.Add(_loadLocationTask);
			// Global ticks freeze once the location is loaded. EndBattle or OnBatchComplete
			// resumes them.
			// The tutorial battle has no logic (FillSquadsData skips it too).
			_loadLocationTask.Complete += _ => { if (_logic != null) _logic.GlobalTicks.Pause(true); };

            _initBattleTask = new InitBattleTask(dataProvider, loadMapItemPrefabsTask, loadEffectPrefabsTask);
            _queue.Add(_initBattleTask);

            LoadAudioTask loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBattle);
            _queue.Add(loadAudioTask);

            // The loading screen shows this queue's progress.
            _screenLoading.SetProgressProvider(_queue, true);

            _queue.Complete += OnQueueComplete;
            _queue.Error += OnQueueError;
            _queue.Start();
        }

        public float GetCurrentSpeed()
        {
            return _timeManager.GetCurrentSpeed();
        }

        public void ChangeSpeed()
        {
            _timeManager.ChangeSpeed();
        }

        /// <summary>
        /// Runs once the whole queue has loaded. It takes the battle objects and starts the timing,
        /// subscribes Update and BattleEnded, and wires the level to the battle tool. Then it swaps
        /// the loading screen for the battle screen, raises SwitchBattleComplete, sends the start
        /// analytics event and plays the battle music.
        /// </summary>
        protected virtual void OnQueueComplete(ILoadingTask task)
        {
            _queue = null;
            _actionStorage = _initBattleTask.ActionStorage;
            _battleVisualizer = _initBattleTask.BattleVisualizer;
            _battleTool = _initBattleTask.BattleTool;
            // Sets the timing base, so the first Update measures its delta from the end of
            // loading.
            _battleSyncTime = Environment.TickCount;
            _lastSyncTyme = 0;

            // A dedicated GameObject hosts the pause provider; Uninit unsubscribes it and destroys
            // the object.
            GameObject battlePauseProviderGO = new GameObject("BattlePauseProvider");
            _pauseProvider = battlePauseProviderGO.AddComponent<ApplicationPauseProvider>();
            _pauseProvider.Paused += OnApplicationPaused;

            UpdateProvider.Instance.SubscribeUpdate(Update);
            _battleVisualizer.BattleEnded += OnBattleEnded;

            _level = _loadLocationTask.LevelEventHandler;
            _level.SetListener(_battleTool);
            // Level data and lightmap settings are initialized only now, after the location from
            // the load task is taken over.
            _loadLocationTask.LevelData.Initialize();
            _loadLocationTask.LightmapSettings.Initialize();
            _location = _loadLocationTask.Location;

            _battleScreen = _guiManager.Show<ScreenBattle>(DisplayMode.Hide);
            _battleScreen.Init(_battleTool, _timeManager, _cellId, _battleReportId);

            _guiManager.Close(_screenLoading);
            _screenLoading = null;

            // Handlers get the visualizer once; the event is then cleared, so each subscriber runs
            // at most once.
            if (SwitchBattleComplete != null)
                SwitchBattleComplete(_battleVisualizer);
            SwitchBattleComplete = null;

            BattleStartEvent battleStartEvent= MellanoStats.CreateEvent<BattleStartEvent>(false);
            FillSquadsData(battleStartEvent);    
            MellanoStats.SendEvent(battleStartEvent);
            
            Elravan.Audio.MusicSystem.Instance.PlayMusic("Audio/music_battle");
            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// Fills squad analytics and returns early without shared logic. Report battles use attempt
        /// 0, the player's level from exp and the aggressor as defender. Cell battles use the
        /// cell's attempt counter, cell level + 1, the def's type name and the cell's player map
        /// id, or _mapId for NPCs. With neither source set, it returns before the mana, defense and
        /// squads are filled.
        /// </summary>
        private void FillSquadsData(ISquadsDataProvider evt)
        {
            if(_logic == null) return;
            evt.IsNpc = _isNpc;

            if (_battleReportId >= 0)
            {
                evt.AttemptNum = 0;
                evt.BaseLevel = _logic.Queries.GetLevel(_logic.Data.owner.player.exp ?? 0);

                evt.DefenceUserId = _logic.Data.self.battleReports[_battleReportId].aggressorId;
            }
            else if (_cellId != null)
            {
                GlobalMapCell cell = _logic.Data.self.globalMap.openCells[_cellId];
                evt.AttemptNum = cell.attackAttemptCounter ?? 0;
                evt.BaseLevel = (cell.level ?? 0) + 1;
                evt.ObjectType = _logic.Defs.globalMap.cells[_cellId].GetType().Name;
                evt.DefenceUserId = cell.playerMapId;
                if (_isNpc) evt.DefenceUserId = _mapId;
            }
            else
            {
                return;
            }

            if (evtedor.battle.State.instance != null)
            {
                evt.ManaAmt = evtedor.battle.State.instance.getEnergy();
            }

            // Adds each map item's defensePower at its current level, with null counted as 0; for
            // example, items worth 100 and null add 100.
            foreach (KeyValuePair<int, MapItem> pair in _logic.Data.map.items)
            {
                evt.BaseDefenseValue += _logic.Defs.mapItems[pair.Value.defId].levels[pair.Value.level].defensePower ?? 0;
            } 
            // Squad ids are sorted ascending, so Hero1 to Hero4 take the four lowest ids and any
            // further squads are not reported; for example, keys {7,2,5} give Hero1=2, Hero2=5,
            // Hero3=7.
            List<int> squddKeys = new List<int>(_logic.Data.self.squads.Keys);
            squddKeys.Sort();
            
            if (squddKeys.Count > 0)
            {
                Squad squad1 = _logic.Data.self.squads[squddKeys[0]];
                evt.Hero1 = squad1.heroId;
                // Level and fusion are filled only when the squad has a hero; the level is
                // reported one higher than stored.
                if (!string.IsNullOrEmpty(evt.Hero1))
                {
                    Hero hero1 = _logic.Data.self.heroes[squad1.heroId]; 
                    evt.Hero1Level = hero1.level + 1;
                    evt.Hero1Fusion = hero1.fusionCounter ?? 0;
                }
                
                evt.Hero1Army = squad1.units.defId;
                evt.Hero1Amt = squad1.units.count;
                // The army upgrade is the player's level for that unit def, or 0 when the player
                // has no entry for it.
                evt.Hero1ArmyUpgrade = _logic.Data.self.units.ContainsKey(squad1.units.defId)? _logic.Data.self.units[squad1.units.defId].level : 0; 
            }
            if (squddKeys.Count > 1)
            {
                Squad squad2 = _logic.Data.self.squads[squddKeys[1]];
                evt.Hero2 = squad2.heroId;
                if (!string.IsNullOrEmpty(evt.Hero2))
                {
                    Hero hero2 = _logic.Data.self.heroes[squad2.heroId];
                    evt.Hero2Level = hero2.level + 1;
                    evt.Hero2Fusion = hero2.fusionCounter ?? 0;
                }
                
                evt.Hero2Army = squad2.units.defId;
                evt.Hero2Amt = squad2.units.count;
                evt.Hero2ArmyUpgrade = _logic.Data.self.units.ContainsKey(squad2.units.defId)? _logic.Data.self.units[squad2.units.defId].level : 0; 
            }
            if (squddKeys.Count > 2)
            {
                Squad squad3 = _logic.Data.self.squads[squddKeys[2]];
                evt.Hero3 = squad3.heroId;
                if (!string.IsNullOrEmpty(evt.Hero3))
                {
                    Hero hero3 = _logic.Data.self.heroes[squad3.heroId]; 
                    evt.Hero3Level = hero3.level + 1;
                    evt.Hero3Fusion = hero3.fusionCounter ?? 0;
                }
                
                evt.Hero3Army = squad3.units.defId;
                evt.Hero3Amt = squad3.units.count;
                evt.Hero3ArmyUpgrade = _logic.Data.self.units.ContainsKey(squad3.units.defId)? _logic.Data.self.units[squad3.units.defId].level : 0; 
            }
            if (squddKeys.Count > 3)
            {
                Squad squad4 = _logic.Data.self.squads[squddKeys[3]];
                evt.Hero4 = squad4.heroId;
                if (!string.IsNullOrEmpty(evt.Hero4))
                {
                    Hero hero4 = _logic.Data.self.heroes[squad4.heroId]; 
                    evt.Hero4Level = hero4.level + 1;
                    evt.Hero4Fusion = hero4.fusionCounter ?? 0;
                }
                
                evt.Hero4Army = squad4.units.defId;
                evt.Hero4Amt = squad4.units.count;
                evt.Hero4ArmyUpgrade = _logic.Data.self.units.ContainsKey(squad4.units.defId)? _logic.Data.self.units[squad4.units.defId].level : 0; 
            }    
        }

        protected void FillSquadData()
        {

        }

        private void OnQueueError(ILoadingTask task)
        {
            if(Error != null)
                Error();
        }

        /// <summary>
        /// Tears down the battle. End, Error and BattleCanceled subscribers are dropped first, so
        /// nothing is raised while this runs. Most steps are null-checked, so objects that were
        /// never created are skipped. This also covers a queue that is still loading, which is
        /// stopped immediately.
        /// </summary>
        public void Uninit()
        {
            End = null;
            Error = null;
            BattleCanceled = null;
            _actualReward = null;

            if(_processingQueue != null)
                _processingQueue.SetAutoSending(true);

            if (_queue != null)
                _queue.StopImmediately();

            if (_endBattleBatch != null)
                _endBattleBatch.Stop();

            if (_guiManager != null && _battleScreen != null)
                _guiManager.Close(_battleScreen);

            UpdateProvider.Instance.UnSubscribeUpdate(Update);

            // Finishes the shared battle state instance, if one exists.
            if (evtedor.battle.State.instance != null)
                evtedor.battle.State.instance.done();

            if (_level != null)
                _level.SetListener(null);

            if (_location != null)
            {
                Object.Destroy(_location);
                _location = null;
            }

            if (_pauseProvider != null)
            {
                _pauseProvider.Paused -= OnApplicationPaused;
                Object.Destroy(_pauseProvider.gameObject);
                _pauseProvider = null;
            }

            if (_battleVisualizer != null)
            {
                _battleVisualizer.BattleEnded -= OnBattleEnded;
                _battleVisualizer.Uninit();
                _battleVisualizer = null;
            }

            if (_timeManager != null)
                _timeManager.Uninit();
        }

        /// <summary>
        /// Stops the time manager and turns auto-sending back on before the end handler runs. With
        /// SendEndBattleBatch, the batch it sends goes out while auto-sending is active again.
        /// </summary>
        private void OnBattleEnded()
        {
            if (_timeManager != null)
                _timeManager.Uninit();

            if(_processingQueue != null)
                _processingQueue.SetAutoSending(true);

            if(_battleEndHandler != null)
                _battleEndHandler();
        }

        /// <summary>
        /// End path for data-provider battles: it resumes the global ticks paused after the
        /// location loaded, and raises End.
        /// </summary>
        private void EndBattle()
        {
            if (_logic != null)
                _logic.GlobalTicks.Pause(false);

            if(End != null)
                End();
        }

        /// <summary>
        /// Records the battle's actions and the state's time through the BattleEnd command. The
        /// returned reward is kept for the analytics and the dialog, then the batch is sent; the
        /// flow continues in OnBatchComplete or OnBatchError.
        /// </summary>
        protected void SendEndBattleBatch()
        {
            evtedor.lanvetor.commonTypes.modules_BattleModule_EndBattleResult endBattleResult = _logic.Commands.BattleEnd(_actionStorage.GetActions(), evtedor.battle.State.instance.time);
            _actualReward = endBattleResult;

            _endBattleBatch = _processingQueue.SendBatch();
            _endBattleBatch.Complete += OnBatchComplete;
            _endBattleBatch.Error += OnBatchError;
        }

        private void OnBatchComplete(IProcessingTask sendBatchTask)
        {
            // Both handlers are removed before continuing, so only one of them runs, and only
            // once.
            _endBattleBatch.Complete -= OnBatchComplete;
            _endBattleBatch.Error -= OnBatchError;
            _logic.GlobalTicks.Pause(false);
            ShowBattleEndDialog();
        }

        /// <summary>
        /// Closes the battle screen, then sends a win or lose analytics event, and shows the modal
        /// result dialog; End is raised only when its OK button is pressed.
        /// </summary>
        private void ShowBattleEndDialog()
        {
            evtedor.battle.ProcessResult battleResult = evtedor.battle.State.instance.getResult();
            _guiManager.Close(_battleScreen);
            _battleScreen = null;

            if (battleResult.victory)
            {
                BattleWonEvent battleWonEvent = MellanoStats.CreateEvent<BattleWonEvent>(false);
                if (_actualReward.resources != null)
                {
                    if (_actualReward.resources.ContainsKey("gold"))
                        battleWonEvent.GoldAmtReward = _actualReward.resources["gold"];

                    // Iron and oil rewards are reported only when the player has a positive limit
                    // for that resource; gold and wood need only to be present in the reward.
                    if (_actualReward.resources.ContainsKey("iron") && _logic.Data.self.resourceLimits.ContainsKey("iron") && _logic.Data.self.resourceLimits["iron"] > 0)
                        battleWonEvent.IronAmtReward = _actualReward.resources["iron"];

                    if (_actualReward.resources.ContainsKey("oil") && _logic.Data.self.resourceLimits.ContainsKey("oil") && _logic.Data.self.resourceLimits["oil"] > 0)
                        battleWonEvent.OilAmtReward = _actualReward.resources["oil"];

                    if (_actualReward.resources.ContainsKey("wood"))
                        battleWonEvent.WoodAmtReward = _actualReward.resources["wood"];
                }
                
                battleWonEvent.RatingAmt = _actualReward.rating;
                battleWonEvent.IfChestDrop = _actualReward.chest != null;

                FillSquadsData(battleWonEvent);
                FillSkillData(battleWonEvent);
                MellanoStats.SendEvent(battleWonEvent);

            }
            else
            {
                BattleLoseEvent battleLoseEvent = MellanoStats.CreateEvent<BattleLoseEvent>(false);
                FillSkillData(battleLoseEvent);
                FillSquadsData(battleLoseEvent);
                MellanoStats.SendEvent(battleLoseEvent);
            }

            BattleEndDialog battleEndDialog = _guiManager.Show<BattleEndDialog>(DisplayMode.Modal);
            InitBattleEndDialog(battleEndDialog, battleResult);
            battleEndDialog.OnOkCallback += () =>
            {
                if(End != null)
                    End();
            };
        }

        /// <summary>
        /// Copies the use count of each action from the battle tool, and the player's level for
        /// each action. Flare is counted twice: "flare" for the all-target use and "touch" for the
        /// single one; touch gets no level. It does nothing without an event or a battle tool.
        /// </summary>
        protected void FillSkillData(IBattleSkillData evt)
        {
            if (evt == null) return;
            if (_battleTool == null) return;
            evt.ArtilleryAmt = _battleTool.GetActionUseCount("artillery");
            evt.EnrageAmt = _battleTool.GetActionUseCount("enrage");
            evt.FlareAmtAll = _battleTool.GetActionUseCount("flare");
            evt.FlareAmtOne = _battleTool.GetActionUseCount("touch");
            evt.FreezeAmt = _battleTool.GetActionUseCount("freeze");
            evt.MedkitAmt = _battleTool.GetActionUseCount("medkit");
            evt.NapalmAmt = _battleTool.GetActionUseCount("napalm");
            evt.ParatroopersAmt = _battleTool.GetActionUseCount("paratroops");
            evt.SmokeAmt = _battleTool.GetActionUseCount("smoke");

            evt.ArtilleryLevel = GetActionLevel("artillery");
            evt.EnrageLevel = GetActionLevel("enrage");
            evt.FlareLevel = GetActionLevel("flare");
            evt.FreezeLevel = GetActionLevel("freeze");
            evt.MedkitLevel = GetActionLevel("medkit");
            evt.NapalmLevel = GetActionLevel("napalm");
            evt.ParatrooperLevel = GetActionLevel("paratroops");
            evt.SmokeLevel = GetActionLevel("smoke");
        }

        /// <summary>
        /// Returns 0 for an action the player does not own, otherwise the stored level + 1; for
        /// example, stored level 2 gives 3.
        /// </summary>
        public int GetActionLevel(string action)
        {
            return _logic.Data.self.actions.ContainsKey(action)? _logic.Data.self.actions[action].level + 1 : 0;
        }

        /// <summary>
        /// Adds an entry only for squads whose losses include a hero, so a missing key means that
        /// squad's hero was not lost.
        /// </summary>
        protected Dictionary<int, bool> GetHeroLosses(evtedor.battle.ProcessResult result)
        {
            Dictionary<int, bool> heroLosses = new Dictionary<int, bool>();
            if (result.squads != null)
            {
                haxe.ds._IntMap.IntMapKeyIterator iter = result.squads.keys() as haxe.ds._IntMap.IntMapKeyIterator;
                while (iter.hasNext())
                {
                    int squadId = iter.next();
                    evtedor.battle.SquadLosses losses = ((evtedor.battle.SquadResult)result.squads.get(squadId)).losses;
                    if (losses.hero != null)
                    {
                        heroLosses[squadId] = true;
                    }
                }
            }
            return heroLosses;
        }

        /// <summary>
        /// Every squad in the result gets an entry with its unit losses; a null squads map gives an
        /// empty dictionary.
        /// </summary>
        protected Dictionary<int, int> GetLosses(evtedor.battle.ProcessResult result)
        {
            Dictionary<int, int> losses = new Dictionary<int, int>();
            if (result.squads != null)
            {
                haxe.ds._IntMap.IntMapKeyIterator iter = result.squads.keys() as haxe.ds._IntMap.IntMapKeyIterator;
                while (iter.hasNext())
                {
                    int squadId = iter.next();
                    evtedor.battle.SquadLosses squadLosses = ((evtedor.battle.SquadResult)result.squads.get(squadId)).losses;
                    losses[squadId] = squadLosses.units;
                }
            }
            return losses;
        }

        protected virtual void InitBattleEndDialog(BattleEndDialog dialog, evtedor.battle.ProcessResult result)
        {
            Dictionary<int, int> losses = GetLosses(result);
            Dictionary<int, bool> heroLosses = GetHeroLosses(result);
            // hasNext is true for cell battles and for battles with no report; report battles
            // without a cell id give false.
            bool hasNext = !String.IsNullOrEmpty(_cellId) || _battleReportId == -1;
            if (result.victory)
            {
                GlobalMapItem cell = null;
                if (!String.IsNullOrEmpty(_cellId))
                    cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);

                // The city name applies only to city cells and the accusative singular form only
                // to key cells; both are null otherwise. mineStrike needs a TakeCount of exactly
                // 1.
                string cellName = cell == null || !(cell.Def is GlobalMapCellCityDef) ? null : Locale.TryGet((cell.Def as GlobalMapCellCityDef).name);
                string keyName = cell == null || !(cell.Def is GlobalMapCellKeyDef) ? null : Locale.GetPluralForm((cell.Def as GlobalMapCellKeyDef).name, "_accusative", 1);
                bool mineStrike = cell != null && cell.TakeCount == 1;
                dialog.InitVictory(losses, heroLosses, _actualReward, mineStrike, cell is MineMapItem, hasNext, _isNpc, cellName, keyName, _logic.Data.self.lastBattleId, _logic.Data.self.player.name);
            }
            else
            {
                dialog.InitDefeat(losses, heroLosses, _dataCenter.SquadsModel.Squads, hasNext);
            }
        }

        /// <summary>
        /// Builds a Haxe object with the defs, the initial state and the recorded action batch, and
        /// serializes it after the battle state VERSION. It writes the result to
        /// Replay/replay_hx.txt under persistentDataPath, creating the folder if needed and
        /// overwriting any earlier file, and returns the text.
        /// </summary>
        private string SaveReplay()
        {
            haxe.lang.DynamicObject stateObj = new haxe.lang.DynamicObject();

            haxe.root.Reflect.setField(stateObj, "defs", haxe.Unserializer.run(_serializedDefs));
            haxe.root.Reflect.setField(stateObj, "state", haxe.Unserializer.run(_serializedState));
            haxe.root.Reflect.setField(stateObj, "batch", new haxe.root.Array(_actionStorage.GetActions()));

            haxe.Serializer result = new haxe.Serializer();
            result.serialize(evtedor.battle.State.VERSION);
            result.serialize(stateObj);

            string serialized = result.toString();
            string path = Application.persistentDataPath + "/Replay";

            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(path);
            if (!dInfo.Exists)
            {
                dInfo.Create();
            }

            System.IO.File.WriteAllText(path + "/replay_hx.txt", serialized);
            return serialized;
        }

        /// <summary>
        /// On a failed end batch, both handlers are removed, the replay is saved and logged, and
        /// Error is raised.
        /// </summary>
        private void OnBatchError(IProcessingTask sendBatchTask)
        {
            _endBattleBatch.Complete -= OnBatchComplete;
            _endBattleBatch.Error -= OnBatchError;

            string serializedReplay = SaveReplay();
            Debug.LogError("BATTLE REPLAY!\n" + serializedReplay);

            if(Error != null)
                Error();
        }

        /// <summary>
        /// Each frame, the milliseconds since the last frame are scaled by Time.timeScale, added to
        /// the total, and the total is passed to the battle state. For example, 16 ms at timeScale
        /// 2 adds 32.
        /// </summary>
        private void Update()
        {
            float currentTime = Environment.TickCount;
            float dT = currentTime - _battleSyncTime;
            _battleSyncTime = currentTime;
            _lastSyncTyme += (int)(dT * Time.timeScale);
            evtedor.battle.State.instance.update((int)_lastSyncTyme);
        }

        /// <summary>
        /// Forwards the application pause and the time spent asleep to the visualizer.
        /// </summary>
        private void OnApplicationPaused(bool pause, int sleepDuration)
        {
            _battleVisualizer.Pause(pause, sleepDuration);
        }
    }
}
