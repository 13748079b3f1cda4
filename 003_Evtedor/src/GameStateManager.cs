/*
 * Runs the client's top-level flow as one static state machine. It starts the initializer, picks
 * up the shared logic and processing queue when they are ready, and wires listeners and batch
 * handlers when initialization ends. It then switches the scene between the home location, the
 * global and clan maps, carriers, previews, battles and replays, mostly through a LoadingQueue
 * shown on a loading screen. Shared static state carries each switch: the current GameState, the
 * pending _queue and _screenLoading, at most one _battleManager, and the SwitchComplete event for
 * one-shot callbacks. Errors end in ReloadAppDialog and ReloadApp, which unhook everything and
 * reload the scene.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens;
using Fabric.Crashlytics;
using GameAnalyticsSDK;
using JsonFx.Json;
using Elravan.Audio;
using Elravan.Common;
using Elravan.EventSystems;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Network;
using Elravan.Notifications;
using Elravan.Resources;
using Elravan.Server;
using Elravan.SharedLogic;
using Elravan.Social;
using Logger = Elravan.Log.Logger;
using EvtedorLocale = Elravan.Locale.Locale;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Common;
using Evtedor.Common.Tasks;
using Evtedor.Configuration;
using Evtedor.GlobalMap;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.PreviewScreens;
using ScreenPreview = Evtedor.Gui.Controllers.PreviewScreens.ScreenPreview;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Evtedor.Models;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Server;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using CameraType = Evtedor.Common.CameraType;
using Converter = Evtedor.Utils.Converter;
using Debug = UnityEngine.Debug;
using Diagnostics = System.Diagnostics;
using Locale = Elravan.Locale.Locale;
using MapMode = Evtedor.Views.Common.LocationMode;

namespace Evtedor
{
    public static partial class GameStateManager
    {
        /// <summary>
        /// InitLogger takes this from Logger.Instance on first use. OnInitializerDone sets its file
        /// limits, and ReloadApp disposes it.
        /// </summary>
        static Logger _logger;
        private static Initializer _initializer;
        /// <summary>
        /// Holds the one running battle, replay or clan battle. DoStartBattle refuses to start
        /// while it is set, and UninitBattleManager clears it.
        /// </summary>
        private static IBattleManager _battleManager;
        private static DataCenter _dataCenter;
        private static GuiManager _guiManager;
        /// <summary>
        /// Set by OnProcessingInited or SetData. Most methods below dereference it without a null
        /// check, so they need one of these to have run.
        /// </summary>
        private static ProcessingQueue _processingQueue;
        private static ISharedLogic _sharedLogic;
        private static GlobalMapView _globalMapView;
        /// <summary>
        /// Created in OnInitializerDone and torn down by ClearProcessingListener. While it exists
        /// it raises ping and reload requests for the processing queue.
        /// </summary>
        private static ProcessingListener _processingListener;

        /// <summary>
        /// Backing field for GameState. The code writes it only through the property setter, so
        /// each real change raises GameStateChanged.
        /// </summary>
        private static GameState _gameState;

        /// <summary>
        /// Raised once by ReloadAppDialog and then set to null, so each subscriber runs at most
        /// once per error dialog.
        /// </summary>
        public static event Action ReloadAppRequest;

        /// <summary>
        /// Заглушка для возможности заскипать процесс вслучае выхода/перезапуска уровня
        /// </summary>
        private static ScreenLoading _screenLoading;

        /// <summary>
        /// The loading queue of the switch in progress, set back to null in its Complete handler.
        /// ReloadApp stops it if a reload arrives mid-load.
        /// </summary>
        private static LoadingQueue _queue;

        /// <summary>
        /// Raised with the battle visualizer by OnSwitchBattleComplete, which then drops every
        /// subscriber. ShowLocation raises it with null. Handlers added through
        /// AddOnSwitchCompleteCallback unsubscribe themselves.
        /// </summary>
        public static event Action<BattleVisualizer> SwitchComplete;

        public static event Action<GameState> GameStateChanged;

        /// <summary>
        /// _lastError, _lastErrorFrame and _successiveErrorsLogged hold OnLogCallback's record of
        /// the last error message, the frame it arrived on, and how many times in a row it
        /// repeated.
        /// </summary>
        private static string _lastError;
        private static int _lastErrorFrame;
        private static int _successiveErrorsLogged;
        /// <summary>
        /// Set at the end of ReloadApp and reset by InitGame after the scene reloads, so a second
        /// ReloadApp before the new session starts is rejected.
        /// </summary>
        private static bool _levelReloading = false;
        
        public static GameState GameState
        {
            get { return _gameState; }
            private set
            {
                // A value that compares equal with == to the current one returns early, so there
                // is no event, canvas refresh or log line for it.
                if (_gameState == value)
                {
                    return;
                }

                _gameState = value;

                // Listeners are notified before the persistent canvas refresh and the log line.
                if (GameStateChanged != null)
                {
                    GameStateChanged(_gameState);
                }

                // Every real state change resets the persistent dynamic canvas to the normal map
                // mode, if that canvas exists.
                if (DynamicCanvas.Instance != null)
                {
                    DynamicCanvas.Instance.UpdatePersistent(MapMode.Normal);
                }

                Debug.Log("Game State changed to " + _gameState);
            }
        }

        /// <summary>
        /// The static _logger survives a scene reload, so later calls start a new session on the
        /// same logger instead of fetching it again. The call then routes Unity log messages into
        /// OnLogCallback.
        /// </summary>
        public static void InitLogger()
        {
            if (_logger != null)
            {
                _logger.StartNewSession();
            }
            else
            {
                _logger = Logger.Instance;
            }
            Crashlytics.Log("RegisterLogCallback");
            Application.RegisterLogCallback(OnLogCallback);
        }

        /// <summary>
        /// Clears the reload guard first so ReloadApp works again in this session. All three
        /// initializer events are subscribed before Init runs, so events raised during Init are not
        /// missed.
        /// </summary>
        public static void InitGame(GameObject globalMap, FpsMeter fpsMeter)
        {
            _levelReloading = false;
            GameState = GameState.Create(GameState.State.Location);
            _initializer = new Initializer();
            _initializer.Done += OnInitializerDone;
            _initializer.Error += OnInitializerError;
            _initializer.ProcessingQueueInited += OnProcessingInited;
            _initializer.Init(globalMap, fpsMeter);
        }

        /// <summary>
        /// First point at which the shared logic and processing queue exist. It comes before
        /// OnInitializerDone, which relies on both.
        /// </summary>
        private static void OnProcessingInited()
        {
            _sharedLogic = _initializer.SharedLogic;
            _processingQueue = _initializer.ProcessingQueue;
            // Player level lookups for social data go through the shared logic's GetLevel query.
            Social.PlayerGameData.SetupLevelConverter(_sharedLogic.Queries.GetLevel);
        }

        private static void ProcessingListenerOnSendPing()
        {
            // Forwards the listener's ping request to the queue.
            _processingQueue.SendPing();
        }

        /// <summary>
        /// The listener is removed first so it raises no more pings or reloads while the dialog is
        /// up. The GameTimeout code also makes ReloadAppDialog send a timeout session-end event.
        /// </summary>
        private static void ProcessingListenerOnReloadApp()
        {
            ClearProcessingListener();
            ReloadAppDialog(new ComplexErrorCode(GameErrorCode.GameTimeout), "timeout_title");
        }

        /// <summary>
        /// Does nothing when no listener exists. Otherwise it unsubscribes both handlers, detaches
        /// the listener from the queue and disposes it. The listener exists only after
        /// OnInitializerDone has set the queue.
        /// </summary>
        private static void ClearProcessingListener()
        {
            if (_processingListener == null)
            {
                return;
            }
            _processingListener.ReloadApp -= ProcessingListenerOnReloadApp;
            _processingListener.SendPing -= ProcessingListenerOnSendPing;
            _processingQueue.SetProcessingListener(null);
            _processingListener.Dispose();
            _processingListener = null;
        }

        /// <summary>
        /// Multicast handlers run in subscription order, so after each batch task server changes
        /// are applied before services, and clan changes last. OnInitializerError and ReloadApp
        /// remove the same three handlers.
        /// </summary>
        public static void EnableUsingServices()
        {
            _processingQueue.BatchTaskComplete += ProcessChanges;
            _processingQueue.BatchTaskComplete += UseServices;
            _processingQueue.BatchTaskComplete += ProcessClanChanges;
        }

        /// <summary>
        /// Only Error and Exception messages are throttled. A message that repeats on consecutive
        /// frames is logged normally at its first and second arrival. The third arrival logs an
        /// extra "Error in update..." line and then the error. From the fourth arrival on it is
        /// skipped. For example, one error per frame for ten frames gives three logged errors plus
        /// the note. A gap of two or more frames, or a different message, resets the count to zero.
        /// </summary>
        public static void OnLogCallback(string condition, string stackTrace, LogType type)
        {
            if (type == LogType.Error || type == LogType.Exception)
            {
            	bool skip = false;
            	if (_lastError != condition)
            	{
            		_successiveErrorsLogged = 0;
            	}
                else
                {
                    _successiveErrorsLogged++;
                    if (Time.frameCount <= _lastErrorFrame + 1) 
                    {
                        if (_successiveErrorsLogged == 2) 
                        {
                            HandleLog("Error in update...", stackTrace, LogType.Log); 
                        } else if (_successiveErrorsLogged > 2)
                        {
                            skip = true;
                        }
                    } else
                    {
                        _successiveErrorsLogged = 0;
                    }
                }
    		    // The frame and message are stored even for a skipped error, so an error that
    		    // keeps firing every frame stays suppressed.
    		    _lastError = condition;
    		    _lastErrorFrame = Time.frameCount;
                if (skip)
                {
                    return;
                }
            }
            // Every message that is not skipped, of any type, reaches the log sinks. Only errors
            // and exceptions go on to the statistics steps below.
            HandleLog(condition, stackTrace, type);

            if (type == LogType.Error || type == LogType.Exception)
            {
                // The error code is the hash of the message joined with its stack trace, so the
                // same error from the same place gives the same code within a run. The same text
                // goes to Crashlytics as a custom exception.
                SessionErrorEvent eventInstance = MellanoStats.CreateEvent<SessionErrorEvent>(false);
                if (null != eventInstance)
                {
                    string exepionKey = condition + stackTrace;
                    eventInstance.ErrorCode = exepionKey.GetHashCode().ToString();
                    eventInstance.LastWindow = GuiManager.LastOpenedGui;
                    // Caps the stored message at 100 characters. Math.Min keeps Substring in range
                    // when the text is shorter.
                    int messageLength = Math.Min(100, exepionKey.Length);
                    eventInstance.ErrorMessage = exepionKey.Substring(0, messageLength);
                    MellanoStats.SendEvent(eventInstance);
                    Crashlytics.RecordCustomException(eventInstance.ErrorCode, exepionKey, stackTrace);
                }                
            }

            if (type == LogType.Error || type == LogType.Exception)
            {
                // A second error report goes to the statistic system. It is sent whether or not
                // the event above was created.
                StatisticSystem.ErrorEvent(type, condition, stackTrace);
            }
        }

        private static void HandleLog(string condition, string stackTrace, LogType type)
        {
            // Errors get their stack trace on a new line with each line tab-indented. For example,
            // "a\nb" becomes "\ta\n\tb". The same text then goes to Crashlytics, the file logger,
            // the CUDLR console and GameAnalytics.
            var log = type + " - " + condition;
            if (type == LogType.Error || type == LogType.Exception)
            {
                log += Environment.NewLine + "\t" + stackTrace.Replace("\n", "\n\t");
            }
            Crashlytics.Log(log);
            Logger.Instance.OnLogging(condition, stackTrace, type);
            CUDLR.Console.LogCallback(condition, stackTrace, type);
            GA_Debug.HandleLog(condition, stackTrace, type);
        }

        /// <summary>
        /// Sets the logic and queue directly, without going through the initializer.
        /// </summary>
        public static void SetData(ISharedLogic logic, ProcessingQueue queue)
        {
            _processingQueue = queue;
            _sharedLogic = logic;
        }

        /// <summary>
        /// Installs a ServerDialogHandler around this GUI manager as the common handler for all
        /// HttpRequest calls. ReloadApp removes it again.
        /// </summary>
        public static void SetGuiManager(GuiManager mgr)
        {
            _guiManager = mgr;
            var handler = new ServerDialogHandler(_guiManager);
            HttpRequest.SetCommonHandler(handler);
        }

        /// <summary>
        /// Used on both the success and error paths of initialization. The global map view is read
        /// only when a data center was created.
        /// </summary>
        private static void SetInitializerData()
        {
            _guiManager = _initializer.GuiManager;
            _dataCenter = _initializer.DataCenter;
            if (_dataCenter != null)
            {
                _globalMapView = _dataCenter.GlobalMapView;
            }
        }

        /// <summary>
        /// Drops all initializer subscriptions. It also removes the batch handlers when the queue
        /// already exists, because the processing queue may have started before the failure.
        /// </summary>
        private static void OnInitializerError(ILoadingTask error)
        {
            _initializer.Done -= OnInitializerDone;
            _initializer.Error -= OnInitializerError;
            _initializer.ProcessingQueueInited -= OnProcessingInited;
            if (_processingQueue != null)
            {
                _processingQueue.BatchTaskComplete -= ProcessChanges;
                _processingQueue.BatchTaskComplete -= UseServices;
                _processingQueue.BatchTaskComplete -= ProcessClanChanges;
            }
            SetInitializerData();

			Debug.LogError("Initialization Error : " + error.ErrorMsg + ". " + error.GetType().Name);
            // Failing tasks that carry a server error add it to the error code, so the dialog
            // reports both values.
            if (error is IServerErrorProvider)
            {
                ReloadAppDialog(
                new ComplexErrorCode(GameErrorCode.InitializationError, (error as IServerErrorProvider).ServerError,
                    error.ErrorCode));
            }
            else
            {
                ReloadAppDialog(new ComplexErrorCode(GameErrorCode.InitializationError, error.ErrorCode));
            }
        }

        public static void ShowUnderAttackMessage(IProcessingTask task)
        {
            int timeLeft = 0;
            // Reads the seconds left from the "message" response field. int.TryParse leaves
            // timeLeft at 0 when that text is not a number.
            int.TryParse((string)task.Response["message"], out timeLeft);
            ShowUnderAttackMessage(timeLeft);
        }

        public static void ShowUnderAttackMessage(int timeLeft)
        {
            // Falls back to the initializer's GUI manager when _guiManager is not set yet.
            GuiManager guiManager = _guiManager ?? _initializer.GuiManager;
            SimpleDialog dialog = guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            dialog.IsModal = false;
            // Both closing the dialog and the timer running out call OnUnderAttackMessageReload.
            // If both happen, the second ReloadApp call hits the _levelReloading guard.
            dialog.OnCloseCallback += OnUnderAttackMessageReload;
            dialog.InitOkDialogWithTimer(
                Locale.TryGet("under_attack_title"),
                Locale.TryGet("under_attack_body"),
                Locale.TryGet("ok_button"),
                timeLeft,
                OnUnderAttackMessageReload
                );
        }

        private static void OnUnderAttackMessageReload()
        {
            ReloadApp("Under Attack Reload");
        }

        /// <summary>
        /// Runs once when initialization succeeds. It starts the listener that pings and times out
        /// the session, copies the initializer's objects, then subscribes error, notification and
        /// service handlers before any gameplay UI opens. SetInitializerData must run before
        /// anything here touches _guiManager or _dataCenter.
        /// </summary>
        private static void OnInitializerDone()
        {
            _initializer.Done -= OnInitializerDone;
            _initializer.Error -= OnInitializerError;
            // The listener gets the ping and online timeouts from config. Its ReloadApp event
            // leads to the timeout dialog.
            _processingListener = new ProcessingListener(Config.Instance.PingTimeout, Config.Instance.OnlineTimeout);
            _processingListener.ReloadApp += ProcessingListenerOnReloadApp;
            _processingListener.SendPing += ProcessingListenerOnSendPing;
            _processingQueue.SetProcessingListener(_processingListener);
            SetInitializerData();
            _logger.MaxLogFileSize = Config.Instance.LogMaxFileSize;
            _logger.MaxLogFiles = Config.Instance.LogMaxFiles;
            Debug.Log("Initializing done");
            // Task errors are handled only from here on. During initialization, failures go
            // through OnInitializerError.
            _processingQueue.ProcessingTaskError += OnProcessingTaskError;
            // Notifications are subscribed here and not in EnableUsingServices, so only ReloadApp
            // removes this handler.
            _processingQueue.BatchTaskComplete += UseNotifications;
            EnableUsingServices();
            MusicSystem.Instance.PlayJingle("Audio/jingle_start");
            MusicSystem.Instance.PlayMusic("Audio/music_base");
            _guiManager.DisableBackButtonProcessing(false);
            // The tutorial takes over from the loaded state before the start dialogs, which stay
            // away while it runs.
            _dataCenter.Tutorial.Init();

            OfferDialog.TryToShowForcedDialog(_sharedLogic, _dataCenter, _guiManager);
            TopDialog.TryShowTournamentDialogAtStart(_dataCenter, _guiManager);

            // The queue watcher is found by the scene object name "Core". If that object is
            // missing, the watcher is not set up and an error is logged.
            GameObject ui = GameObject.Find("Core");
            if (ui != null)
            {
                ProcessingQueueWatcher watcher = ui.GetComponent<ProcessingQueueWatcher>();
                watcher.Init(_processingQueue, _guiManager);
            }
            else
            {
                Debug.LogError("Cant find Core in scene");
            }

            ScreenMain screenMain = _guiManager.TryGet<ScreenMain>();
            if (screenMain != null)
            {
                screenMain.OnInitializerDone();
            }

            LocationChangeEvent.ResetFpsMeter();

            AdsManager.Instance.Init(_sharedLogic, _dataCenter, _guiManager);

            // A pinned message that arrived before the GUI existed is shown now.
            TryShowDefferedPinnedMessage();

            // The data center is told last, after the GUI, audio, ads and dialogs are set up, and
            // gets the session id and queue.
            _dataCenter.OnInitializerDone(_initializer.SessionId, _processingQueue);
        }

        private static void OnProcessingTaskError(IProcessingTask task)
        {
            if (task is ServerCommandTask)
            {
                // Other task types go on to a reload.
                return; // don't reload app to allow user to retry his action
			}

			ComplexErrorCode code;

            // Legacy decision is to reload app if any task fails with UnderAttack error.

            switch (task.Result.Error)
            {
                // UnderAttack reloads at once, without an error dialog.
                case ServerError.UnderAttack:
                    code = new ComplexErrorCode(
                        GameErrorCode.UnderAttack, task.Result.Error);
                    ReloadApp(code);
                    break;
                // Any other server error shows the error dialog with a BatchError code. Closing
                // that dialog reloads.
                default:
                    code = new ComplexErrorCode(
                        GameErrorCode.BatchError, task.Result.Error);
                    ReloadAppDialog(code);
                    break;
            }
        }

        /// <summary>
        /// Unlike the clan map, the global map is shown at once without a loading queue. The audio
        /// bundle loads in the background, and music starts only if the state is a fight when it
        /// finishes.
        /// </summary>
        public static void OpenGlobalMap()
        {
            MapItemBase.ClearSelection();
            MellanoStats.SendLocationChangeEvent(false);

            // Ends any battle or replay before the view changes.
            UninitBattleManager();

            var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            loadAudioTask.Complete += a =>
            {
                if (GameState.IsFight)
                    MusicSystem.Instance.PlayMusic("Audio/music_base");
            };
            loadAudioTask.Start();

            ShowGlobalMapAfterLoading();
        }

        private static void ShowGlobalMapAfterLoading()
        {
            // The state is set before the views change, so GameStateChanged listeners see
            // GlobalMap first.
            GameState = GameState.Create(GameState.State.GlobalMap);

            ClearViews();

            // ClearViews disabled all three map views, and only the global map is turned back on,
            // with its camera and fog.
            _globalMapView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.GlobalMap);
            CameraManager.Instance.SetFogData(_globalMapView.FogData);

            GuiManagerTools.ShowGui(_guiManager, _dataCenter, null);
            _dataCenter.GlobalMapView.PlayEffects();
            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// Switches off the global, clan and location views together. With resetCamera false the
        /// camera keeps its position, which ReturnHome uses when going from the global map to the
        /// player's own map.
        /// </summary>
        private static void ClearViews(bool resetCamera = true)
        {
            _dataCenter.GlobalMapView.SetEnabled(false);
            _dataCenter.ClanGlobalMapView.SetEnabled(false);
            _dataCenter.LocationView.SetEnabled(false);
            if (resetCamera)
            {
                CameraManager.Instance.ResetCamera();
            }
        }

        /// <summary>
        /// Shows or reuses the loading screen at once, while the clan info is fetched
        /// asynchronously. The callback then continues in the ClanDataBase overload.
        /// </summary>
        public static void GoToCarrier(string clanId, Action callback = null)
        {
            _screenLoading = _guiManager.TryGet<ScreenLoading>() ??
                             _guiManager.Show<ScreenLoading>();

            _dataCenter.ClanManager.GetClanInfo(clanId, false, info => GoToCarrier(info.clanData, callback));
        }

        public static void GoToOurCarrier(Action callback = null)
        {
            // Goes to the player's own clan carrier.
            GoToCarrier(_sharedLogic.Clan, callback);
        }

        /// <summary>
        /// The state is chosen from the player's clan. It is OurCarrier when the ids match,
        /// ClanWarCarrierPreview when this clan is the current war enemy, and PeaceCarrierPreview
        /// otherwise. The SwitchToMap overload used below does not set the state again.
        /// </summary>
        public static void GoToCarrier(ClanDataBase clanData, Action callback = null)
        {
            ScreenClanPreview.PreInit(clanData.id, null, LocalScreenBackButton.GetFromGameState());
            if (_sharedLogic.Clan != null && clanData.id == _sharedLogic.Clan.id)
            {
                GameState = GameState.Create(GameState.State.OurCarrier);
            }
            else if (_sharedLogic.Clan != null
                && _sharedLogic.Clan.war != null
                && _sharedLogic.Clan.war.enemyClanId == clanData.id)
            {
                GameState = GameState.Create(GameState.State.ClanWarCarrierPreview);
            }
            else
            {
                GameState = GameState.Create(GameState.State.PeaceCarrierPreview);
            }
            // The carrier's location name is looked up in the clan defs by the clan's
            // carrierLocation.
            string location = _sharedLogic.Defs.clan.carrierLocations[clanData.carrierLocation];

            _globalMapView.ClearSelection();

            ResourceStorage.Instance.ClearCounters();

            // The callback runs once, when ShowLocation raises SwitchComplete at the end of the
            // switch.
            if (callback != null)
            {
                AddOnSwitchCompleteCallback(callback);
            }
            SwitchToMap(clanData, location);
        }

        public static void OpenClanGlobalMap()
        {
            // Without a clan or an active war there is no clan map, so the player is sent home
            // instead.
            if (_sharedLogic.Clan == null || _sharedLogic.Clan.war == null)
            {
                ReturnHome();
                return;
            }

            MapItemBase.ClearSelection();
            MellanoStats.SendLocationChangeEvent(false);

            UninitBattleManager();

            // Reuses a loading screen that is already open, for example one shown by GoToCarrier.
            _screenLoading = _guiManager.TryGet<ScreenLoading>() ??	_guiManager.Show<ScreenLoading>();

            _queue = new LoadingQueue(1, false, TaskQueueMode.ParallelOnce);
            var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(loadAudioTask);

            var clanGlobalMapLoader = new LoadClanGlobalMapTask(_dataCenter.ClanGlobalMapView);
            _queue.Add(clanGlobalMapLoader);

            // On completion the map is shown, the queue reference is cleared, and the loading
            // screen is closed only if it is still tracked.
            _queue.Complete += delegate
            {
                ShowClanGlobalMapAfterLoading();
                _queue = null;
                if (_screenLoading != null)
                {
                    _guiManager.Close(_screenLoading);
                    _screenLoading = null;
                }
            };

            // The loading screen follows this queue's progress. It is attached before Start so no
            // progress is missed.
            _screenLoading.SetProgressProvider(_queue);

            _queue.Start();
        }

        /// <summary>
        /// Same steps as ShowGlobalMapAfterLoading, but for the clan map view and camera, and base
        /// music starts here.
        /// </summary>
        private static void ShowClanGlobalMapAfterLoading()
        {
            GameState = GameState.Create(GameState.State.ClanGlobalMap);

            ClearViews();

            _dataCenter.ClanGlobalMapView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.ClanGlobalMap);
            CameraManager.Instance.SetFogData(_dataCenter.ClanGlobalMapView.FogData);

            GuiManagerTools.ShowGui(_guiManager, _dataCenter, null);
            LocationChangeEvent.ResetFpsMeter();

            MusicSystem.Instance.PlayMusic("Audio/music_base");
        }

        public static void StartCellBattle(string cellId, string mapId)
        {
            // A battleReportId of -1 is passed for cell battles. The open cell decides whether
            // attacking it would remove the player's shield, which turns on the shield warning.
            StartBattle(cellId, -1, mapId, _dataCenter.GlobalMapModel.GetOpenCell(cellId).AttackRemovesShield());
        }

        public static void StartBattleReportBattle(int battleReportId, string mapId)
        {
            // Revenge battles from a report have no cell and always check the shield.
            StartBattle(null, battleReportId, mapId, true);
        }

        /// <summary>
        /// Clan battles skip the unit, shield and gold checks of StartBattle. BattleStarted moves
        /// straight to the Fight state. End returns to the clan global map, and a cancel only
        /// uninitializes the manager.
        /// </summary>
        public static void StartClanBattle(string enemyId, string mapId)
        {
            ClanBattleManager battleManager = new ClanBattleManager(_processingQueue, _sharedLogic, _guiManager, _dataCenter);
            _battleManager = battleManager;
            battleManager.BattleCanceled += UninitBattleManager;
            battleManager.BattleStarted += () => { GameState = GameState.Create(GameState.State.Fight); };
            battleManager.End += OpenClanGlobalMap;
            // A specific clan member base is attacked only when both ids are given. Otherwise the
            // enemy carrier is the target.
            if (!string.IsNullOrEmpty(enemyId) && !string.IsNullOrEmpty(mapId))
            {
                battleManager.InitClanMember(enemyId, mapId);
            }
            else
            {
                battleManager.InitEnemyCarrier();
            }
        }

        /// <summary>
        /// Runs the pre-battle checks in order: squads updated on the own map, at least one unit,
        /// the shield warning, then the gold fee. A failed check shows a dialog and returns without
        /// starting.
        /// </summary>
        private static void StartBattle(string cellId, int battleReportId, string mapId, bool checkShield)
        {
            PlanNotifications();

            _globalMapView.ClearSelection();

            // Update squads before starting battle
            if (_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _sharedLogic.Commands.UpdateAllSquads();
            }

			if (!HasUnits())
            {
                SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                dialog.InitYesNoDialog(
                    "battle_no_units_dialog_title",
                    "battle_no_units_dialog_text",
                    "goto_button",
                    "cancel_button");
                // Choosing go sends the player home. After the switch, the camera centers on the
                // first training ground and selects it.
                dialog.OnYesCallback += () =>
                {
                    ReturnHome(
                    () =>
                    {
                        List<TrainingGroundModel> trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
                        if (trainingGrounds.Count > 0)
                        {
                            TrainingGroundModel ground = trainingGrounds[0];
                            Vector3 trainGroundsPosition = _dataCenter.LocationView.LevelData.GetSlotPosition(ground.SlotId).position;
                            CameraManager.Instance.SetLookPoint(trainGroundsPosition);
                            _dataCenter.MapView.GetMapItemView(ground.ItemId).SetSelected();
                        }
                        else
                        {
                            Debug.LogWarning("There is no training grounds! o_O !");
                        }
                    });
                };

                return;
            }

            // Check shield
            if (checkShield && _dataCenter.BuffModel.IsBuffOfTypeActive("shield"))
            {
                SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                dialog.InitYesNoDialog(
                    "dialog_attack_with_shield_title",
                    "dialog_attack_with_shield_description",
                    "start_battle", "stop_button");
                // Confirming calls StartBattle again with checkShield false. The unit check and
                // fee run again, but the shield dialog does not.
                dialog.OnYesCallback += () => { StartBattle(cellId, battleReportId, mapId, false); };
                return;
            }

            // The fee is the player's AttackCost in gold. When the player does not have enough,
            // DoStartBattle gets spendReal true.
            PlayerResources fee = PlayerResources.Create(new Dictionary<string, int>
                {{"gold", _dataCenter.PlayerModel.AttackCost}});
            ResourceSpendTool.Process(fee, _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
                _dataCenter.PlayerModel.Resources,
                (enough, builders) => { DoStartBattle(cellId, battleReportId, mapId, !enough); },
                () =>
                {
                    // If the player goes to the market instead, closing it rebuilds the screen the
                    // attack came from: the global screen on the global map, or the last preview
                    // screen in a preview.
                    _guiManager.TryGet<ScreenMarket>(screenMarket =>
                    {
                        if (GameState.IsGlobalMap)
                        {
                            screenMarket.CloseCallback +=
                                () => _guiManager.Show<ScreenGlobal>(DisplayMode.ReplaceStack, false).Init();
                        }
                        else if (GameState.IsPreview)
                        {
                            screenMarket.CloseCallback += () =>
                            {
                                Type screenType = ScreenPreview.LastScreenPrivewType();
                                ((ScreenPreview) _guiManager.Show(screenType, DisplayMode.ReplaceStack)).Reinit();
                            };
                        }
                    });
                });
        }

        /// <summary>
        /// Creates the battle manager and decides where the player goes when the battle ends. It
        /// refuses to run while another battle manager exists.
        /// </summary>
        private static void DoStartBattle(string cellId, int battleReportId, string mapId, bool spendReal)
        {
            MellanoStats.SendLocationChangeEvent(false);

            if (_battleManager != null)
            {
                Debug.LogError("try to start second battle");
                return;
            }

            BattleManager battleManager = new BattleManager(_processingQueue, _sharedLogic, _guiManager, _dataCenter);
            _battleManager = battleManager;
            battleManager.BattleCanceled += UninitBattleManager;
            // The location view and island camera come on only once the battle starts, and then
            // the state becomes Fight.
            battleManager.BattleStarted += () =>
            {
                ClearViews();
                _dataCenter.LocationView.SetEnabled(true);
                CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);
                GameState = GameState.Create(GameState.State.Fight);
            };
            battleManager.SwitchBattleComplete += OnSwitchBattleComplete;
            // Where the battle ends: a mine cell leads to the captured mine on victory and to the
            // global map on defeat. Any other cell leads to the global map. A report battle with
            // no cell leads home.
            if (!string.IsNullOrEmpty(cellId))
            {
                if (_sharedLogic.Defs.globalMap.cells[cellId] is GlobalMapCellMineDef)
                {
                    battleManager.End += () =>
                    {
                        if (evtedor.battle.State.instance.result.victory)
                        {
                            GoToMine(mapId, cellId, null);
                        }
                        else
                        {
                            OpenGlobalMap();
                        }
                    };
                }
                else
                {
                    battleManager.End += OpenGlobalMap;
                }
            }
            else
            {
                battleManager.End += ReturnHome;
            }

            battleManager.Init(cellId, battleReportId, mapId, spendReal);
        }

        /// <summary>
        /// The event is raised, then all subscribers are dropped, so callbacks given for this
        /// battle switch run once.
        /// </summary>
        private static void OnSwitchBattleComplete(BattleVisualizer battleVisualizer)
        {
            if (SwitchComplete != null) SwitchComplete(battleVisualizer);
            SwitchComplete = null;
        }

        /// <summary>
        /// True as soon as one squad is not empty. With no squads at all it returns false.
        /// </summary>
        private static bool HasUnits()
        {
            foreach (KeyValuePair<int, SquadModel> pair in _dataCenter.SquadsModel.Squads)
            {
                if (!pair.Value.IsEmpty())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Safe to call repeatedly. After the first call the field is null and nothing more
        /// happens.
        /// </summary>
        private static void UninitBattleManager()
        {
            if (_battleManager != null)
            {
                _battleManager.Uninit();
                _battleManager = null;
            }
        }

        /// <summary>
        /// The return target is chosen from the state before it is overwritten with Fight. It is
        /// the own carrier, the clan map, or home by default, in which case home is marked as
        /// coming from a replay.
        /// </summary>
        public static void WatchReplay(BattleReport report, IReplayDataProvider replayData)
        {
            MellanoStats.SendLocationChangeEvent(false);

            PlanNotifications();

            ClearViews();
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);

            Action cb = () => ReturnHome(true);
            if (GameState.IsOurCarrier)
            {
                cb = () => GoToOurCarrier();
            }
            else if (GameState.IsClanGlobalMap)
            {
                cb = OpenClanGlobalMap;
            }

            GameState = GameState.Create(GameState.State.Fight);
            // The replay manager takes the battle manager slot, so UninitBattleManager also ends a
            // replay.
            _battleManager = new ReplayManager(_guiManager, _dataCenter, _sharedLogic);
            _battleManager.End += () => OnReplayFinished(cb);
            ((ReplayManager)_battleManager).Init(replayData, EvtedorLocale.TryGet("go_home"), report.aggressorName);
        }

        /// <summary>
        /// After the replay, the own map view and model are rebuilt when the current map is the
        /// player's primary one. Then the chosen return callback runs.
        /// </summary>
        private static void OnReplayFinished(Action cb)
        {
            _battleManager.Uninit();

            if (_sharedLogic.Queries.IsPrimaryOwnedMap())
            {
                _dataCenter.MapView.Init(false, true);
                _dataCenter.MapModel.Reinit();
            }

            cb();
        }

        /// <summary>
        /// Goes home with no callback and not marked as coming from a replay.
        /// </summary>
        public static void ReturnHome()
        {
            ReturnHome(false);
        }

        /// <summary>
        /// The callback is registered before the switch and runs once, when the location is shown.
        /// </summary>
        public static void ReturnHome(Action cb)
        {
            AddOnSwitchCompleteCallback(cb);
            ReturnHome(false);
        }

        /// <summary>
        /// Whether the player came from the global map is read before the state becomes
        /// LocationLoading. If the loaded map is still the player's own, the location is just shown
        /// again without a load and the camera keeps its position. Otherwise map "-1" is loaded
        /// through SwitchToMap.
        /// </summary>
        private static void ReturnHome(bool fromReplay)
        {
            MellanoStats.SendLocationChangeEvent(fromReplay);

            UninitBattleManager();

            bool isGlobalMap = GameState.IsGlobalMap;

            GameState = GameState.Create(GameState.State.LocationLoading);

            _globalMapView.ClearSelection();

            if (isGlobalMap && _dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                ShowLocation(GameState.State.Location, null, false);
            }
            else
            {
                SwitchToMap("-1", null, GameState.State.Location);
            }
        }

        /// <summary>
        /// Wraps cb in a handler that removes itself before calling cb, so cb runs on the next
        /// SwitchComplete only. The variable is declared null first so the lambda can refer to
        /// itself.
        /// </summary>
        private static void AddOnSwitchCompleteCallback(Action cb)
        {
            Action<BattleVisualizer> onSwitchComplete = null;
            onSwitchComplete = delegate
            {
                SwitchComplete -= onSwitchComplete;
                cb();
            };
            SwitchComplete += onSwitchComplete;
        }

        /// <summary>
        /// The optional callback is registered before ApplyMineCapture, so it runs first when the
        /// mine is shown. The state stays OurMineLoading until the load ends in OurMine.
        /// </summary>
        public static void GoToMine(string mineMapId, string cellId, Action cb = null)
        {
            MellanoStats.SendLocationChangeEvent(false);

            UninitBattleManager();

            GameState = GameState.Create(GameState.State.OurMineLoading);

            _globalMapView.ClearSelection();

            if (cb != null)
            {
                AddOnSwitchCompleteCallback(cb);
            }
            AddOnSwitchCompleteCallback(_dataCenter.MapModel.ApplyMineCapture);

            SwitchToMap(mineMapId, cellId, GameState.State.OurMine);
        }

        /// <summary>
        /// Loads a clan carrier. The queue sends the pending batch, loads audio, switches the map
        /// and loads the item views. carrier is true for the player's own clan. Its inverse and
        /// "own or war enemy" are passed to the switch task as flags.
        /// </summary>
        private static void SwitchToMap(ClanDataBase clanData, string location)
        {
            PlanNotifications();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ??
                             _guiManager.Show<ScreenLoading>();

            _queue = new LoadingQueue(1, false, TaskQueueMode.ParallelOnce);

            var sendingBatchTask = new SendBatchLoadingTask(_processingQueue);
            _queue.Add(sendingBatchTask);

            var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(loadAudioTask);

            bool carrier = clanData.id == _sharedLogic.Data.self.clanId;
            bool enemyCarrier = _sharedLogic.Clan != null
                                && _sharedLogic.Clan.war != null
                                && _sharedLogic.Clan.war.enemyClanId == clanData.id;

            var switchTask = new SwitchToMapTask(_dataCenter, _sharedLogic, _guiManager, _processingQueue, clanData, location, !carrier, carrier || enemyCarrier);
            _queue.Add(switchTask);
            var loadingItemViewsTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadingItemViewsTask);
            // ShowLocation gets no state here because the GoToCarrier overload already set it. The
            // carrier's clan data is applied after the location is shown.
            _queue.Complete += delegate
            {
                _queue = null;
                ShowLocation(null, clanData);
                _dataCenter.LocationView.CarrierData.SetClanData(clanData);
            };

            _screenLoading.SetProgressProvider(_queue);

            // Clan members are not in local state. Request the latest clan state first.
            // Or async callback from clan-side about clan is update. It is too late.
            if (carrier)
            {
                _dataCenter.ClanManager.GetClanInfo(clanData.id, true, (ClanInfoManager.ClanInfo c) => _queue.Start());
            }
            else
            {
                _queue.Start();
            }
        }
        
        /// <summary>
        /// Unlike the clan overload, this queue does not send a batch first. When it finishes, the
        /// given state is set as the location is shown.
        /// </summary>
        private static void SwitchToMap(string mapId, string cellId, GameState.State state)
        {
            PlanNotifications();

            _screenLoading = _guiManager.TryGet<ScreenLoading>() ??
                             _guiManager.Show<ScreenLoading>();

            _queue = new LoadingQueue(1, false, TaskQueueMode.ParallelOnce);

            var loadAudioTask = new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase);
            _queue.Add(loadAudioTask);

            var switchTask = new SwitchToMapTask(_dataCenter, _sharedLogic, _guiManager, _processingQueue, mapId,
                cellId);
            _queue.Add(switchTask);
            var loadingItemViewsTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadingItemViewsTask);
            _queue.Complete += delegate
            {
                _queue = null;
                ShowLocation(state);
            };

            _screenLoading.SetProgressProvider(_queue);

            _queue.Start();
        }

        /// <summary>
        /// A null state keeps the current one. The location view is initialized before the GUI is
        /// built. The loading screen is closed only if it is still tracked. SwitchComplete is
        /// raised with null near the end, after music starts, so one-shot callbacks see the
        /// finished scene.
        /// </summary>
        private static void ShowLocation(GameState.State? state, ClanDataBase clanData = null, bool resetCamera = true)
        {
            if (state.HasValue)
            {
                GameState = GameState.Create(state.Value);
            }

            ClearViews(resetCamera);
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);
            _dataCenter.LocationView.Initialize();
            GuiManagerTools.ShowGui(_guiManager, _dataCenter, clanData);
            if (_screenLoading != null)
            {
                _guiManager.Close(_screenLoading);
                _screenLoading = null;
            }
            MusicSystem.Instance.PlayMusic("Audio/music_base");

            if (SwitchComplete != null)
            {
                SwitchComplete(null);
            }
            LocationChangeEvent.ResetFpsMeter();
        }

        /// <summary>
        /// Each preview variant passes a different mix of cell id, report id and map id. Its
        /// callback opens its own preview screen once loading ends.
        /// </summary>
        public static void MapCellPreview(string cellId, string id)
        {
            MapPreview(
                cellId,
                null,
                id,
                () => _guiManager.Show<ScreenCellPreview>(DisplayMode.ReplaceStack).Init(cellId, id),
                GameState.State.MapPreview);
        }

        public static void MapBattleReportPreview(int battleReportId, string id)
        {
            MapPreview(
                null,
                battleReportId,
                id,
                () => _guiManager.Show<ScreenRevengePreview>(DisplayMode.ReplaceStack).Init(battleReportId, id),
                GameState.State.MapPreview);
        }

        public static void MapVisitPreview(string mapId)
        {
            // The back button type is read now, before MapPreview changes the state.
            BackButtonType backButonType = LocalScreenBackButton.GetFromGameState();
            MapPreview(
                null,
                null,
                mapId,
                () => _guiManager.Show<ScreenForeignPreview>(DisplayMode.ReplaceStack).Init(mapId, backButonType),
                GameState.State.MapPreview);
        }

        /// <summary>
        /// The clan preview screen is prepared through PreInit before loading, so no completion
        /// callback is passed. The final state is ClanWarPlayerBasePreview.
        /// </summary>
        public static void MapClanPreview(string enemyId, string mapId)
        {
            ScreenClanPreview.PreInit(mapId, enemyId, Assets.Scripts.Evtedor.Gui.Controllers.PreviewScreens.BackButtonType.ClanWar);
            MapPreview(
                null,
                null,
                mapId,
                null,
                GameState.State.ClanWarPlayerBasePreview);
        }

        /// <summary>
        /// The state is PreviewLoading while the map loads and becomes the requested state on
        /// completion. Its loading screen is always shown anew, not reused. On completion the GUI
        /// is built before the preview callback opens its screen, and the loading screen closes
        /// after that.
        /// </summary>
        private static void MapPreview(string cellId, int? battleReportId, string mapId, Action queueCompleteCallback,
            GameState.State state)
        {
            MellanoStats.SendLocationChangeEvent(false);

            PlanNotifications();

            // Update squads before starting battle
            if (_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _sharedLogic.Commands.UpdateAllSquads();
            }

            ClearViews();
            _dataCenter.LocationView.SetEnabled(true);
            CameraManager.Instance.SetActiveCamera(CameraType.LocalIsland);
            GameState = GameState.Create(GameState.State.PreviewLoading);

            _screenLoading = _guiManager.Show<ScreenLoading>();

            _queue = new LoadingQueue(1, false, TaskQueueMode.ParallelOnce);

            // The trailing true flags this switch as a preview.
            var switchTask = new SwitchToMapTask(_dataCenter, _sharedLogic, _guiManager, _processingQueue, mapId,
                cellId, battleReportId, true);
            _queue.Add(switchTask);

            LoadMapItemViewsTask loadingItemViewsTask = new LoadMapItemViewsTask(_dataCenter);
            _queue.Add(loadingItemViewsTask);

            _queue.Complete += delegate
            {
                GameState = GameState.Create(state);
                _queue = null;
                GuiManagerTools.ShowGui(_guiManager, _dataCenter, null);
                if (queueCompleteCallback != null)
                {
                    queueCompleteCallback();
                }
                _guiManager.Close(_screenLoading);
                LocationChangeEvent.ResetFpsMeter();
            };

            _screenLoading.SetProgressProvider(_queue);

            _queue.Start();
        }

		public static void OnBundleLoadingError(Bundle bundle)
		{
			// A failed bundle shows the error dialog with a BundleLoadError code built from the
			// bundle's loader error.
			Debug.LogError("Bundle loading error : " + bundle.Name + ". " + (LoaderErrorCode)bundle.ErrorCode);
            ReloadAppDialog(new ComplexErrorCode(GameErrorCode.BundleLoadError, (LoaderErrorCode)bundle.ErrorCode));
		}

        public static void ReloadAppDialog(ComplexErrorCode errorCode)
        {
            // Uses the generic "error_title" locale key for the dialog title.
            ReloadAppDialog(errorCode, "error_title");
        }

        /// <summary>
        /// Freezes the session before showing the error: batch sending is blocked, global and map
        /// ticks are paused, and queue auto sending stops. No code here undoes this, so the session
        /// stays frozen until ReloadApp. Without a GUI manager the error is only logged and no
        /// reload follows.
        /// </summary>
        public static void ReloadAppDialog(ComplexErrorCode errorCode, string title)
        {
            Debug.Log("Error occured. Error code : " + errorCode.ErrorCode);

            _sendBatchDisabled = true;

            if (_sharedLogic != null)
            {
                _sharedLogic.GlobalTicks.Pause(true);
                _sharedLogic.MapTicks.Pause(true);
            }
            if (_processingQueue != null)
            {
                _processingQueue.SetAutoSending(false);
            }

            if (_guiManager != null)
            {
                if (ReloadAppRequest != null)
                {
                    ReloadAppRequest();
                    ReloadAppRequest = null;
                }

                SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
                dialog.IsModal = false;
                // Hides NPC canvases, disables cameras that render after the UI camera, and hides
                // TopCanvas children, so the dialog is not drawn over.
                List<NpcCanvas> instances = NpcCanvas.GetActiveInstances();
                foreach (NpcCanvas instance in instances)
                {
                    instance.CanvasObject.gameObject.SetActive(false);
                }

                Camera uiCamera = null;
                if (CameraManager.Instance != null)
                {
                    uiCamera = CameraManager.Instance.UiCamera;
                }
                else
                {
                    // Without a CameraManager the UI camera is looked up by its name "UiCamera".
                    // If none is found, no camera is disabled.
                    uiCamera = Camera.allCameras.FirstOrDefault(cam => cam.name == "UiCamera");
                }
                if (uiCamera != null)
                {
                    foreach (Camera cam in Camera.allCameras)
                    {
                        if (cam.depth > uiCamera.depth)
                        {
                            cam.enabled = false;
                        }
                    }
                }
                foreach (Transform tr in TopCanvas.Instance.transform)
                {
                    tr.gameObject.SetActive(false);
                }

            
                Modal m = null;
                // Looks from the last sibling backwards for the nearest object with a Modal
                // component. That modal and the dialog are then moved under TopCanvas so they sit
                // above the hidden content.
                for (int i = dialog.transform.parent.childCount - 1; i >= 0; i--)
                {
                    m = dialog.transform.parent.GetChild(i).gameObject.GetComponent<Modal>();
                    if (m != null)
                        break;
                }
                if (m != null)
                    m.transform.SetParent(TopCanvas.Instance.transform.transform, false);

                dialog.transform.SetParent(TopCanvas.Instance.transform.transform, false);

                if (errorCode.GameErrorCode == GameErrorCode.GameTimeout)
                {
                    // A timeout also records a session-end event with the session length in whole
                    // seconds since the statistics session started.
                    SessionEndEvent eventInstance = MellanoStats.CreateEvent<SessionEndEvent>(false);
                    eventInstance.SessionDuration = (int) (DateTime.UtcNow - MellanoStats.SessionStarTime).TotalSeconds;
                    eventInstance.EndCode = "timeout";
                    MellanoStats.SetSessionData(eventInstance);
                    MellanoStats.SendEvent(eventInstance);
                }

                // The error code is put into the localized message through string.Format. Closing
                // the dialog reloads with the same code.
                dialog.InitOkDialog(
                    EvtedorLocale.TryGet(title),
                    string.Format(EvtedorLocale.TryGet(errorCode.Message), errorCode.ErrorCode),
                    EvtedorLocale.TryGet("ok_button")
                );
                dialog.OnCloseCallback += () => ReloadApp(errorCode);
                BlockingOverlay.Hide(_guiManager);
            }
            else
            {
                Debug.LogError("cant create dialog. gui manager doesnot exists");
            }
        }

        public static void ReloadApp(ComplexErrorCode errorCode)
        {
            // Builds the reason text from the game error code and the numeric code.
            ReloadApp("Error " + errorCode.GameErrorCode + ". Code: " + errorCode.ErrorCode);
        }

        /// <summary>
        /// Tears the session down before reloading the scene. A second call before InitGame runs
        /// again only logs an error. The state becomes None while GameStateChanged listeners are
        /// still attached, and all listeners are cleared just before the reload.
        /// </summary>
        public static void ReloadApp(string reason)
        {
            if (_levelReloading)
            {
                Debug.LogError("ReloadApp was called twice in a row");
                return;
            }
            
            GameState = GameState.Create(GameState.State.None);

            Debug.Log("ReloadApp, reason " + reason);
            UncaughtExceptionManager.PausedBeforeExit = true;

            // The listener is removed before the queue is uninitialized, so no ping or timeout
            // fires during teardown.
            ClearProcessingListener();

            if (ResourceStorage.Instance != null)
            {
                ResourceStorage.Instance.BundleLoadError -= OnBundleLoadingError;
                ResourceStorage.Instance.Uninit();
            }

            // A load in progress is stopped, so its Complete handler never shows a scene.
            if (_queue != null)
            {
                _queue.StopImmediately();
            }
            _queue = null;

            if (_processingQueue != null)
            {
                _processingQueue.ProcessingTaskError -= OnProcessingTaskError;
                _processingQueue.BatchTaskComplete -= ProcessChanges;
                _processingQueue.BatchTaskComplete -= UseServices;
                _processingQueue.BatchTaskComplete -= ProcessClanChanges;
                _processingQueue.BatchTaskComplete -= UseNotifications;
                _processingQueue.Uninit();
            }

            if (_initializer != null)
            {
                _initializer.Done -= OnInitializerDone;
                _initializer.Error -= OnInitializerError;
                _initializer.Uninit();
                _initializer = null;
            }

            SocialManager.Instance.Uninit();
            UninitBattleManager();

            if (_logger != null)
            {
                _logger.Dispose();
            }

            HttpRequest.SetCommonHandler(null);

            // A loading screen covers the scene while it reloads. This line needs _guiManager to
            // be set.
            _guiManager.Show<ScreenLoading>();

            Locale.Uninit();
            UncaughtExceptionManager.Uninit();
            MellanoStats.Uninit();

            EvtedorAudioBundleLoader.Instance.Reset();

            GameStateChanged = null;
            SwitchComplete = null;
            // The reload guard is set only now, and batch sending is allowed again for the next
            // session.
            _levelReloading = true;
            _sendBatchDisabled = false;
            Application.LoadLevel(Application.loadedLevel);
        }

        /// <summary>
        /// Returns null when the task has no response, no "services" key, or a value that is not an
        /// array of dictionaries. Otherwise the services are stored and sent in one forced batch
        /// with auto sending off, then auto sending is turned back on.
        /// </summary>
        public static Dictionary<string, object>[] StoreServices(IProcessingTask task)
        {
            if (task == null || task.Response == null || !task.Response.ContainsKey("services"))
            {
                return null;
            }
            Dictionary<string, object>[] services = task.Response["services"] as Dictionary<string, object>[];
            if (services == null)
            {
                return null;
            }
            _sharedLogic.AddServices(JsonWriter.Serialize(services));
            _processingQueue.SetAutoSending(false);
            _sharedLogic.StoreServices();
            _processingQueue.SendBatch(true);
            _processingQueue.SetAutoSending(true);
            return services;
        }

        /// <summary>
        /// Applies the "changes" part of a batch response to the shared logic, if it is present.
        /// </summary>
        private static void ProcessChanges(IProcessingTask task)
        {
            if (task == null || task.Response == null)
            {
                return;
            }
            object changes;
            if(task.Response.TryGetValue("changes", out changes))
            {
                _sharedLogic.ApplyChanges(changes);
            }
        }

        /// <summary>
        /// Applies the "clanChanges" part of a batch response to the shared logic, if it is
        /// present.
        /// </summary>
        private static void ProcessClanChanges(IProcessingTask task)
        {
            if (task == null || task.Response == null)
            {
                return;
            }
            object changes;
            if(task.Response.TryGetValue("clanChanges", out changes))
            {
                _sharedLogic.ApplyClanChanges(changes);
            }
        }

        /// <summary>
        /// Every service id is passed to UseServiceResult, because the call comes before the ||
        /// check. For example, types "gold", "inbox", "x" use all three ids and give true. Inbox
        /// data is preloaded only when an inbox service came in and the data center exists.
        /// </summary>
        public static void UseServices(IProcessingTask task)
        {
            Dictionary<string, object>[] services = StoreServices(task);
            if (services == null)
            {
                return;
            }
            bool inboxUpdated =
                services.Aggregate(
                false, (current, service) =>
                {
                    _sharedLogic.UseServiceResult((string) service["id"]);
                    return current || (string) service["type"] == "inbox";
                });
            if (inboxUpdated && _dataCenter != null)
            {
                _dataCenter.InboxModel.PreloadData();
            }
        }

        /// <summary>
        /// Each notification in the response is handled by type. The two session safety types show
        /// a pinned countdown from data["time"]. Any other type is logged as an error.
        /// </summary>
        public static void UseNotifications(IProcessingTask task)
        {
            if (task.Response != null && task.Response.ContainsKey("notifications"))
            {
                Dictionary<string, object>[] notifications = task.Response["notifications"] as Dictionary<string, object>[];
                if (notifications == null)
                {
                    return;
                }

                foreach (Dictionary<string, object> notification in notifications)
                {
                    string type = (string)notification["type"];
                    Dictionary<string, object> data = notification["data"] as Dictionary<string, object>;
                    long time;

                    switch (type)
                    {
                        case "sessionSafeTill":
                            time = (long) data["time"];
                            DisplayPinnedMessage("session_safe_till", time);
                            break;

                        case "sessionUnsafeTill":
                            time = (long) data["time"];
                            DisplayPinnedMessage("session_unsafe_till", time);
                            break;

                        default:
                            Debug.LogError("unknown notification type: " + notification["type"]);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the message for later when the GUI, shared logic or message screen is missing.
        /// Only the latest message is kept. Otherwise the pinned text is computed each time it
        /// updates. For example, time 120000 at 60000 shows 60000 formatted. A past time hides the
        /// text and shows zero.
        /// </summary>
        private static void DisplayPinnedMessage(string text, long time)
        {
            if (_guiManager == null || _sharedLogic == null)
            {
                _defferedPinnedMessageText = text;
                _defferedPinnedMessageTime = time;
                return;
            }
            ScreenMessage screenMessage = _guiManager.TryGet<ScreenMessage>();
            if (screenMessage == null)
            {
                _defferedPinnedMessageText = text;
                _defferedPinnedMessageTime = time;
                return;
            }
            screenMessage.ShowPinnedTextUpdated(delegate()
            {
                long timeLeft = time - _sharedLogic.TimeProvider.GetTime();
                if (timeLeft < 0)
                {
                    screenMessage.HidePinnedText();
                    timeLeft = 0;
                }
                return string.Format(
                    Locale.TryGet(text),
                    Converter.MsToFormatedString(timeLeft, false, false)
                    );
            });
        }

        /// <summary>
        /// Holds one deferred pinned message. Text null means nothing is waiting.
        /// </summary>
        private static string _defferedPinnedMessageText = null;
        private static long _defferedPinnedMessageTime = 0;

        /// <summary>
        /// Called from OnInitializerDone. The waiting message is shown, then the slot is cleared.
        /// </summary>
        private static void TryShowDefferedPinnedMessage()
        {
            if (_defferedPinnedMessageText != null)
            {
                DisplayPinnedMessage(_defferedPinnedMessageText, _defferedPinnedMessageTime);
                _defferedPinnedMessageText = null;
                _defferedPinnedMessageTime = 0;
            }
        }

        /// <summary>
        /// Blocked by ReloadAppDialog, so a frozen session sends nothing. ReloadApp clears it.
        /// </summary>
        private static bool _sendBatchDisabled = false;

        /// <summary>
        /// Returns null when sending is blocked or no queue exists. Otherwise it returns the
        /// queue's batch task.
        /// </summary>
        public static SendBatchTask SendBatch(bool force = false)
        {
            if (_sendBatchDisabled)
            {
                return null;
            }
            if (_processingQueue != null)
            {
                return _processingQueue.SendBatch(force);
            }
            return null;
        }

        /// <summary>
        /// Pressing the dialog's button quits the application.
        /// </summary>
        public static void ExitDialog()
        {
            SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
            dialog.InitOkDialog(
                "exit_dialog_title",
                "exit_dialog_description",
                "exit_dialog_button");
            dialog.OnOkCallback += Application.Quit;
        }

        private static void PlanNotifications()
        {
            // Local notifications are planned only while the player is on their primary map and
            // the notification manager exists.
            if (_sharedLogic.Data.map.id == _sharedLogic.Data.self.primaryMap && LocalNotificationManager.Instance != null)
            {
                LocalNotificationManager.Instance.PlanNotifications();
            }
        }
    }
}
