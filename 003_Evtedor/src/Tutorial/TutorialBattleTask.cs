/*
 * Runs the scripted tutorial battle as one loading task, and completes at once when the world
 * reports no tutorial battle. Start loads the stage and the bundled replay and hands the replay to
 * a BattleManager. When the battle view is ready, OnSwitchBattleComplete builds the dialog manager
 * and the helpers, initialises the stage and starts authorization. When the stage reports done,
 * EndBattleStage plays a timed napalm finale on the battle visualizer, then OnBattleCompelete
 * tears everything down, shows the loading screen and raises Complete. A reload request, a battle
 * error or Stop each release the shared battle, dialog and stage state.
 */
#region using

using System;
using System.Collections.Generic;
using haxe.root;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Network;
using evtedor.battle;
using Evtedor.Auth;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Initialization;
using Evtedor.Initialization.Tasks;
using Evtedor.Statistic;
using Evtedor.Tutorial.Helpers;
using Evtedor.Utils;
using UnityEngine;
using Array = haxe.root.Array;
using Random = UnityEngine.Random;
using Timer = Elravan.Common.Timer;

#endregion

namespace Evtedor.Tutorial
{
	public class TutorialBattleTask : ITask<ILoadingTask>, ILoadingTask
	{
		#region fields

		/// <summary>
		/// Length of the closing fade in seconds; the fade is started one second before completion,
		/// so it ends as OnBattleCompelete runs.
		/// </summary>
		private const float _fadeInBlackTime = 1f;

		private readonly InitSharedLogicTask _logicTask;
		private readonly GetWorldTask _getWorldTask;
		private readonly AuthTask _authTask;
		private readonly GuiManager _guiManager;
		private readonly InitDataCenterTask _dataCenterTask;

		/// <summary>
		/// These three are created in Start and OnSwitchBattleComplete and are set back to null
		/// when released, so the cleanup paths can run in any order.
		/// </summary>
		private BattleManager _battleManager;
		private TutorialDialogManager _dialogManager;
		private TutorialStage _currentStage;
		private LoadingQueue _queue;

		#endregion

		public TutorialBattleTask(InitSharedLogicTask logicTask, InitDataCenterTask dataCenterTask, GetWorldTask getWorldTask, AuthTask authTask, GuiManager guiManager, LoadingQueue queue)
		{
			_queue = queue;
			_logicTask = logicTask;
			_dataCenterTask = dataCenterTask;
			_getWorldTask = getWorldTask;
			_authTask = authTask;
			_guiManager = guiManager;
		}

        #region ITask

        public Action<ILoadingTask> Complete { get; set; }
		public Action<ILoadingTask> Error { get; set; }
		public int Priority { get; protected set; }
		public int Weight { get { return 1; } }
		public float Progress { get { return -1f; } }
		public string LoadingText { get { return null; } }
		public string ErrorMsg { get; private set; }
		public string ErrorCode { get { return "TUTB"; } }
        #endregion

		#region Methods

		/// <summary>
		/// Entry point called by the loading queue; when the world has no tutorial battle it
		/// completes synchronously without touching the GUI.
		/// </summary>
		public void Start()
		{
			if (_getWorldTask.TutorialBattle)
			{
                _guiManager.DisableBackButtonProcessing(true);
                StatisticSystem.ProgressEvent(StatisticSystem.ProgressEventStatus.Start, "MainTutorial");

                var commonStageData = Resources.Load<TextAsset>("Tutorial/stage0");
                // This stage instance is kept in _currentStage; its StageDone event later ends the
                // battle.
                _currentStage = JsonReader.Deserialize<TutorialStage>(commonStageData.text);
                Resources.UnloadAsset(commonStageData);

                var tutorialBattleText = Resources.Load<TextAsset>("Tutorial/tutorial_battle");

                IReplayDataProvider tutorialReplayData;
			    if (tutorialBattleText != null)
			    {
			        // The replay deserialized here is the only battle data handed to
			        // BattleManager.Init.
			        HaxeSerializedLocalReplay.Deserialize(tutorialBattleText.text, out tutorialReplayData);
			        Resources.UnloadAsset(tutorialBattleText);
			    }
			    else
			    {
			        // Thrown out of Start itself rather than reported through the Error callback.
			        throw new System.Exception("Tutorial battle is absent");
			    }

				// The button lock set here is undone only in GameStateManagerOnReloadAppRequest.
				GameStateManager.ReloadAppRequest += GameStateManagerOnReloadAppRequest;
				ButtonsController.Instance.SetAllButtonsEnabled(false);
				ButtonsController.Instance.SetNewButtonEnableStatus(false);
				_battleManager = new BattleManager(null, null, _guiManager, _dataCenterTask.DataCenter);
                _battleManager.Error += OnBattleManagerError;
                _battleManager.SwitchBattleComplete += OnSwitchBattleComplete;
				_battleManager.Init(tutorialReplayData);
			}
			else
			{
				OnComplete();
			}
		}

		/// <summary>
		/// Handles an app reload in the middle of the tutorial: it unhooks itself, restores
		/// buttons, input and camera, hides any dialog and speech, and uninitialises the stage.
		/// </summary>
		private void GameStateManagerOnReloadAppRequest()
		{
			GameStateManager.ReloadAppRequest -= GameStateManagerOnReloadAppRequest;

			ButtonsController.Instance.SetAllButtonsEnabled(true);
			ButtonsController.Instance.SetNewButtonEnableStatus(true);
			ButtonsController.Instance.RemoveAllArrows();
			ButtonsController.Instance.RemoveAllMaterials();

            EventSystemManager.ExtendedInputModule.SetClickableObject(null);
            CameraManager.Instance.LockCameraMovement = false;

			if (_dialogManager != null)
            {
                _dialogManager.HideDialog();
                _dialogManager.HideSpeech();
            }

            if (_currentStage != null)
            {
                _currentStage.Uninit();
                _currentStage = null;
            }
		}

		/// <summary>
		/// Runs once the battle view is ready; the stage captured from _currentStage is initialised
		/// only here, after its StageDone handler is attached.
		/// </summary>
		private void OnSwitchBattleComplete(BattleVisualizer visualizer)
		{
			var stage = _currentStage;

            // A new scene object whose TapProvider is passed to MapHelper.
            var tapObj = new GameObject("TapProvider");
            var tapProvider = tapObj.AddComponent<TapProvider>();

		    _dialogManager = new TutorialDialogManager(new List<string> {"NpcGeneral", "NpcVillian"});
			stage.StageDone += EndBattleStage;

		    var helpers = new List<BaseHelper>
		    {
		        new BattleHelper(_dataCenterTask.DataCenter, _logicTask.Logic, _guiManager),
		        new CameraHelper(_dataCenterTask.DataCenter, _logicTask.Logic),
		        new GlobalMapHelper(_dataCenterTask.DataCenter, _logicTask.Logic),
		        new GuiHelper(_guiManager, _dataCenterTask.DataCenter, _logicTask.Logic),
		        new InputHelper(_dataCenterTask.DataCenter, _logicTask.Logic.GlobalTicks, _logicTask.Logic),
		        new MapHelper(_dataCenterTask.DataCenter, tapProvider)
		    };

            var commonStageData = Resources.Load<TextAsset>("Tutorial/common");
            var subStage = JsonReader.Deserialize<TutorialSubStage>(commonStageData.text);
            Resources.UnloadAsset(commonStageData);

		    // The stage receives the dialog manager, the helpers and the shared substage loaded
		    // from Tutorial/common.
		    stage.Init(_dialogManager, helpers, subStage, _logicTask.Logic, _guiManager, _dataCenterTask.DataCenter);

            _authTask.AuthManager.NetworkError += AuthManagerOnNetworkError;

			// Authorization starts only after the stage is running; a network failure leads to the
			// reload dialog.
			AuthorizationCoroutine.Create(_authTask.AuthManager);
		}

		/// <summary>
		/// Unhooks itself first, so each subscription can open the reload dialog at most once.
		/// </summary>
		private void AuthManagerOnNetworkError(LoaderErrorCode error)
		{
			_authTask.AuthManager.NetworkError -= AuthManagerOnNetworkError;
			GameStateManager.ReloadAppDialog(new ComplexErrorCode(GameErrorCode.AuthError, error));
		}

		#endregion

		#region Imlementation of ILoadingTask

		/// <summary>
		/// Stop only releases the battle; it raises neither Complete nor Error.
		/// </summary>
		public void Stop()
		{
            UninitBattleManager();
		}

		#endregion
		
		#region Required for stages

		/// <summary>
		/// Plays the finale: napalm planes over several hex centres, explosions on grouped targets
		/// and destruction of the attacker units hit. It then schedules the fade and completion,
		/// even when the visualizer is null.
		/// </summary>
		private void EndBattleStage()
		{
		    var delay = 0f;

            const float timeToBattleEnd = 3f;

			var state = State.instance;
			var battleVisualizer = state.eventHandler;

			if (battleVisualizer != null)
			{
               const float napalmRatio = 8f; // how many unit on hex

				// Eight units per hex with a floor of 30 attackers: 30 attackers give 30/8 = 3.75,
				// rounded to 4 hexes, and 80 attackers give 10 hexes.
				var hexToSpawn = Mathf.RoundToInt(Mathf.Max(30, state.attackersCount) / napalmRatio);
				// Eight targets per hex, for example 4 × 8 = 32; attackers beyond this count get
				// no target.
				var totalTargets = hexToSpawn * 8;

				var napalmExplosion = state.defs.actions.get("napalm") as ActionDef;
                // The napalm action delay is in milliseconds; it stays 0 when the definition is
                // missing.
                if (napalmExplosion != null)
                    delay = napalmExplosion.delay / 1000f;

				var allTargets = new List<NapalmTarget>();

				for (var i = 0; i < totalTargets; i++)
				{
					var x = Random.Range(-5f, 20f);
					var y = Random.Range(-10f, 10f);

					var unitId = -1;

					// The first targets sit on real attacker positions and carry their unit id;
					// the rest stay random points with id -1.
					if (i < state.attackersCount)
					{
						var unit = state.attackers[i];
						unitId = unit.id;
						var attackerTarget = Defs.scale2real(unit.posX, unit.posY);
						x = (float)attackerTarget.x;
						y = (float)attackerTarget.y;
					}

					allTargets.Add(new NapalmTarget(unitId, new Vector2(x, y)));
				}

				// Four fixed hex centres always come first; random centres fill up the rest.
				var hexTargets = new List<Vector2>
				                 {
					                 new Vector2( 14f, -4f),
					                 new Vector2( 14f,  4f),
					                 new Vector2( -1f, -7f),
					                 new Vector2( -1f,  7f)
				                 };

				// Never negative, because the floor of 30 attackers makes hexToSpawn at least 4.
				var toFill = hexToSpawn - hexTargets.Count;

				for (var j = 0; j < toFill; j++)
				{
					var x = Random.Range(1f, 14f);
					var y = Random.Range(-5f, 5f);
					hexTargets.Add(new Vector2(x, y));
				}

				for (var i = 0; i < hexToSpawn; i++)
				{
					var randDelay = Random.Range(0f, 1f);

					var planeTarget = hexTargets[i].Vector2ToVec2f();

					// Each hex takes up to its 8 nearest remaining targets and removes them from
					// allTargets, so earlier hexes get first pick.
					var groupTargets = GroupTargets(8, hexTargets[i], ref allTargets);

					var groupedTargets = new Array(ConvertToObjects(groupTargets, target => target.Target.Vector2ToVec2f()));
					// Delays sent to the plane effect are in milliseconds: each target's random
					// drop delay plus the napalm action delay.
					var groupedDelays = new Array(ConvertToObjects(groupTargets, target => (int)(target.Delay + delay * 1000f)));

                    // Each hex has its own random start of 0 to 1 second; explosions follow at
                    // that start plus the target's drop delay, and unit destruction after a
                    // further napalm delay.
                    Timer.Create(randDelay, () => battleVisualizer.StartFX("napalm", -1, planeTarget, new Array(new object[] {groupedTargets, groupedDelays})));

                    foreach (var target in groupTargets)
					{
						var timeToDrop = target.Delay / 1000f;

						var currentTarget = target.Target.Vector2ToVec2f();
                        Timer.Create(timeToDrop + randDelay,() => battleVisualizer.StartFX("napalmExplosion", -1, currentTarget));

						var currentUnitId = target.UnitId;

						if (currentUnitId != -1)
                            Timer.Create(delay + timeToDrop + randDelay, () => battleVisualizer.UnitDestroy(currentUnitId));
					}
				}
			}
			else
			{
				Debug.LogError("Battle event handler has suddenly become null");
			}

		    // Completion fires 3 seconds after the napalm delay, with no regard to when the last
		    // random explosion lands.
		    Timer.Create(delay + timeToBattleEnd, OnBattleCompelete);

			// The fade starts one second before completion and lasts _fadeInBlackTime, so it
			// covers that last second.
			Timer.Create(delay + timeToBattleEnd-1f,()=> _dialogManager.StartFadeInBack(_fadeInBlackTime));
		}

		/// <summary>
		/// Maps the targets, in order, into an object array for the Array wrapper used by StartFX.
		/// </summary>
		private object[] ConvertToObjects(List<NapalmTarget> targets, Func<NapalmTarget, object> converter)
		{
			var objs = new object[targets.Count];

			for (var i = 0; i < targets.Count; i++)
			{
				objs[i] = converter(targets[i]);
			}
			return objs;
		}

        /// <summary>
        /// One napalm impact point; UnitId is -1 when no unit is there, and Delay is the drop delay
        /// in milliseconds set by GroupTargets.
        /// </summary>
        private class NapalmTarget
        {
            public NapalmTarget(int unitId, Vector2 target)
            {
                this.UnitId = unitId;
                this.Target = target;
            }

            public int Delay { get; set; }
            public Vector2 Target { get; private set; }
            public int UnitId { get; private set; }
        }

        /// <summary>
        /// Greedy nearest-first selection: each pass scans every remaining target, takes the one
        /// with the smallest squared distance to the centre, gives it a delay and removes it from
        /// the list. With fewer targets than groupSize it returns them all.
        /// </summary>
        private List<NapalmTarget> GroupTargets(int groupSize, Vector2 groupCenter, ref List<NapalmTarget> targets)
        {
            var number = Mathf.Min(groupSize, targets.Count);
            var result = new List<NapalmTarget>();

            for (var i = 0; i < number; i++)
            {
                var minDist = float.MaxValue;
                var index = -1;

                for (var j = 0; j < targets.Count; j++)
                {
                    var t = targets[j].Target;

                    var distance = t - groupCenter;
                    if (distance.sqrMagnitude < minDist)
                    {
                        minDist = distance.sqrMagnitude;
                        index = j;
                    }
                }

                if (index != -1)
                {
                    // The integer overload excludes the upper bound, so delays run from 0 to 999
                    // ms.
                    targets[index].Delay = Random.Range(0, 1000);
                    result.Add(targets[index]);
                    targets.RemoveAt(index);
                }
            }

            return result;
        }

		/// <summary>
		/// Can be called more than once: each part is checked for null, and removing a handler that
		/// is not attached does nothing.
		/// </summary>
		private void UninitBattleManager()
		{
			GameStateManager.ReloadAppRequest -= GameStateManagerOnReloadAppRequest;

            if (_dialogManager != null)
            {
                _dialogManager.Dispose();
                _dialogManager = null;
            }

			_authTask.AuthManager.NetworkError -= AuthManagerOnNetworkError;

			if (_battleManager != null)
			{
				_battleManager.Error -= OnBattleManagerError;
				_battleManager.Uninit();
				_battleManager = null;
			}
		}

		/// <summary>
		/// Runs from the timer set in EndBattleStage; the fade is stopped before the dialog manager
		/// is disposed, because UninitBattleManager sets it to null.
		/// </summary>
		private void OnBattleCompelete()
		{
            _dialogManager.StopFadeInBack();
            UninitBattleManager();
            var loadingGui = _guiManager.Show<ScreenLoading>();
            loadingGui.SetProgressProvider(_queue);
		    _guiManager.DisableBackButtonProcessing(false);
			OnComplete();
		}

		/// <summary>
		/// Releases the battle before raising Error, so the handler sees a torn-down task.
		/// </summary>
		private void OnBattleManagerError()
		{
			UninitBattleManager();
			if (Error != null)
				Error(this);
		}

		private void OnComplete()
		{
			if (Complete != null)
				Complete(this);
		}
		#endregion
	}
}
