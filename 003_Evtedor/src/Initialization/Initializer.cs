using System;
using Elravan.Audio;
using Elravan.Auth;
using Elravan.Common;
using Elravan.Log;
using Elravan.Payments;
using Elravan.Server;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Initialization.Tasks;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Utils;
using UnityEngine;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Initialization
{
    /// <summary>
    /// Starts the game: signs in, gets the player's world, builds the shared logic and the
    /// models, and shows the player's base, with the loading screen following the tasks.
    /// </summary>
    public class Initializer
    {
        private LoadingQueue _queue;
        private AuthTask _authTask;
        private InitSharedLogicTask _logicTask;
        private InitDataCenterTask _dataCenterTask;
        private GetWorldTask _worldTask;
        private ScreenLoading _screenLoading;
        private PlayerInfoManager _playerInfoManager;

        public event Action Done;
        public event Action<ILoadingTask> Error;
        public event Action ProcessingQueueInited;

        public GuiManager GuiManager { get; private set; }

        public ISharedLogic SharedLogic
        {
            get { return _logicTask.Logic; }
        }

        public ProcessingQueue ProcessingQueue
        {
            get { return _logicTask.ProcessingQueue; }
        }

        public DataCenter DataCenter
        {
            get { return _dataCenterTask.DataCenter; }
        }

        public string SessionId
        {
            get { return _authTask.AuthManager.SessionId; }
        }

        public void Init(GameObject globalMap, FpsMeter fpsMeter)
        {
            UncaughtExceptionManager.Init();
            LocationChangeEvent.SetFpsMeter(fpsMeter);
            // The one language the game ships.
            Locale.Init("en");
            // The screens' root is the static canvas, as the GUI's root is in the scene.
            var guiRoot = new GameObject("GuiManager");
            guiRoot.AddComponent<Canvas>();
            guiRoot.AddComponent<StaticCanvas>();
            GuiManager = guiRoot.AddComponent<GuiManager>();
            // The canvas over all screens, where the error dialog is moved to, and the one of the
            // map items' menus.
            if (TopCanvas.Instance == null)
            {
                new GameObject("TopCanvas").AddComponent<TopCanvas>();
            }
            if (DynamicCanvas.Instance == null)
            {
                new GameObject("DynamicCanvas").AddComponent<DynamicCanvas>();
            }
            GameStateManager.SetGuiManager(GuiManager);
            _screenLoading = GuiManager.Show<ScreenLoading>();

            var authManager = new AuthManager();
            _authTask = new AuthTask(authManager);
            var worldTask = _worldTask = new GetWorldTask(authManager);
            _logicTask = new InitSharedLogicTask(worldTask, authManager);
            _logicTask.Complete += OnLogicInited;
            _dataCenterTask = new InitDataCenterTask(_logicTask, GuiManager, globalMap, worldTask);

            _queue = new LoadingQueue(1, false, TaskQueueMode.Sequential);
            _queue.Add(_authTask);
            // The commands the device kept (the game closed before they went out) go first: the
            // world read after them holds them, and the new commands' ids follow theirs.
            _queue.Add(new SendBatchLoadingTask(_logicTask));
            _queue.Add(worldTask);
            _queue.Add(_logicTask);
            _queue.Add(_dataCenterTask);
            _queue.Add(new LoadAudioTask(EvtedorAudioBundleLoader.Bundle.AudioBase));
            _queue.Add(new TutorialBattleTask(_logicTask, _dataCenterTask, worldTask, _authTask, GuiManager, _queue));
            _queue.Add(new FacebookStoryReplayTask(_dataCenterTask, GuiManager, _queue));
            _queue.Complete += OnQueueComplete;
            _queue.Error += OnQueueError;
            _screenLoading.SetProgressProvider(_queue);
            _queue.Start();
        }

        public void Uninit()
        {
            _queue.Complete -= OnQueueComplete;
            _queue.Error -= OnQueueError;
            _queue.StopImmediately();
        }

        private void OnLogicInited(ILoadingTask task)
        {
            MellanoStats.Init(SharedLogic);
            _playerInfoManager = new PlayerInfoManager(SharedLogic);
            GuiManager.SetLogic(SharedLogic, null, _playerInfoManager, null);
            if (ProcessingQueueInited != null)
            {
                ProcessingQueueInited();
            }
        }

        /// <summary>
        /// The player's base is shown before Done, so the main screen is there when the game
        /// turns to it.
        /// </summary>
        private void OnQueueComplete(ILoadingTask task)
        {
            if (_worldTask.TutorialBattle)
            {
                // The tutorial battle played on the base's map before the player's state was set:
                // the map starts again, and the state is set for it to follow.
                DataCenter.MapModel.Init(null);
                DataCenter.MapView.Init(false);
                DataCenter.LocationView.Init(DataCenter, GuiManager);
                _logicTask.InitState();
            }
            var payments = new PaymentManager();
            payments.Init(SharedLogic.Defs);
            DataCenter.PlayerModel.SetPaymentManager(payments);
            GuiManager.SetLogic(SharedLogic, DataCenter, _playerInfoManager, payments);
            DataCenter.LocationView.SetEnabled(true);
            GuiManagerTools.ShowGui(GuiManager, DataCenter, null);
            GuiManager.Close(_screenLoading);
            if (Done != null)
            {
                Done();
            }
        }

        private void OnQueueError(ILoadingTask task)
        {
            if (Error != null)
            {
                Error(task);
            }
        }
    }
}
