/*
 * Drives the tutorial from the player's stored tutorial stage name. Init loads the shared substage
 * settings and a tap source, then OnInit either switches tutorial mode off for an empty name or
 * locks the interface and starts that stage. Each later change of the stored name either ends the
 * tutorial and raises TutorEnded, or loads the named stage from a JSON resource and hands it the
 * dialog manager, a fresh set of helpers and the common settings. One TutorialStage is held at a
 * time, and it is unhooked and uninitialised before another replaces it or the tutorial ends.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Mellano;
using Evtedor.SharedLogic;
using Evtedor.Statistic;
using Evtedor.Tutorial.Helpers;
using Elravan.Gui;
using Evtedor.Gui.Data;

namespace Evtedor.Tutorial
{
	public class TutorialModel
	{
		/// <summary>
		/// Compared with the stage being left, not the new one, to report the end of the main
		/// tutorial.
		/// </summary>
		const string _lastTutorStage = "stage9";

		private readonly ISharedLogic _logic;
		private string _currentStageName;
		private TutorialStage _currentStage;
		private TapProvider _tapProvider;
		private GuiManager _guiManager;
		private TutorialDialogManager _dialogManager;
		private DataCenter _dataCenter;
		/// <summary>
		/// Read from Tutorial/common; each stage applies its lock lists right after its first
		/// substage.
		/// </summary>
		private TutorialSubStage _commonStageSettings;
		private ITickScheduler _tickScheduler;


		public event Action TutorEnded;
		/// <summary>
		/// Handlers are forwarded only if the dialog manager already exists; one added before
		/// OnInit or TutorPrepare creates it is dropped.
		/// </summary>
		public event Action OnDialogShow
		{
			add
			{
				if(_dialogManager != null)
				{
					_dialogManager.OnShow += value;
				}
			}
			remove
			{
				if(_dialogManager != null)
				{
					_dialogManager.OnShow -= value;
				}
			}
		}

		public bool IsTutorActive { get; private set; }


		public TutorialModel( ISharedLogic logic, GuiManager guiManager, DataCenter dc )
		{
			_dataCenter = dc;
			_guiManager = guiManager;
			_logic = logic;
		}

		public void Init()
		{	
			// A new scheduler object is created on each Init call and handed to the InputHelper of
			// every stage.
			_tickScheduler = new GameObject( "TutorialScheduler" ).AddComponent<TickScheduler>();
			_tickScheduler.Init( new TimeProvider() );
			
			//Tutor Common info
			TextAsset tutorCommonSettings = Resources.Load<TextAsset>( "Tutorial/common" );
			_commonStageSettings = JsonFx.Json.JsonReader.Deserialize<TutorialSubStage>( tutorCommonSettings.text );
			Resources.UnloadAsset( tutorCommonSettings );
			//~Tutor Common info

			_tapProvider = GameObject.FindObjectOfType< TapProvider >();
			if ( _tapProvider == null )
			{
				GameObject obj = new GameObject( "TapProvider" );
				_tapProvider = obj.AddComponent< TapProvider >();
			}

			// Must come last, because OnInit may start a stage that uses the scheduler, tap source
			// and common settings set up above.
			OnInit( _logic.Data );
		}

		private void OnInit( lanvetor.evtedor.gameData.GameData gameData )
		{
			if ( !string.IsNullOrEmpty( gameData.self.tutorialStage ) )
			{
				_dialogManager = new TutorialDialogManager( new List<string>{ "NpcGeneral", "NpcVillian" } );
			}

			// Subscribed in both branches, so a later non-empty stage name can switch the tutorial
			// back on.
			gameData.self.tutorialStageChanged += OnTutorialStageChanged;

			if ( string.IsNullOrEmpty( gameData.self.tutorialStage ) )
			{
				TutorOff();
			}
			else
			{
				TutorPrepare();
				InitTutorStage( gameData.self.tutorialStage, true );
			}

		}

		private void GameStateManagerOnReloadAppRequest()
		{
            TutorOff();
        }

        private void TutorPrepare()
		{
            // Removed again in TutorOff; TutorPrepare runs only while IsTutorActive is false, so
            // stage changes during an active tutorial do not add it twice.
            GameStateManager.ReloadAppRequest += GameStateManagerOnReloadAppRequest;

			if(_dialogManager == null)
			{
				_dialogManager = new TutorialDialogManager(new List<string>{"NpcGeneral", "NpcVillian"});
			}
			GameObject arrowPref = Resources.Load< GameObject >( "Gui/Tutorial/TutorialArrow" );
			ButtonsController.Instance.SetArrowPrefab( arrowPref, 0f );
			ButtonsController.Instance.SetArrowContainer( GameObject.FindObjectOfType<Evtedor.Gui.Canvases.TopCanvas>() );

			Material mat = Resources.Load<Material>( "Materials/TutorialButtonGlow" );
			ButtonsController.Instance.SetSelectedButtonMaterial( mat );

			ButtonsController.Instance.SetAllButtonsEnabled( false );
			ButtonsController.Instance.SetNewButtonEnableStatus( false );
			_guiManager.DisableBackButtonProcessing(true);

			SetCounterEnable(false);
		}

		private void SetCounterEnable(bool value)
		{
			Counter.HideAllCounters = !value;
			ScreenMain mainScreen = _guiManager.TryGet<ScreenMain>();
			if(mainScreen != null)
			{
				mainScreen.TaskList.SetQuestsButtonGlowEnable(value);
				mainScreen.TaskList.UpdateInbox();
			}
		}
			

		private void OnTutorialStageChanged( string s )
		{
			Debug.Log("OnTutorialStageChanged :" + s);
			// Logged before _currentStageName is updated, so the completion refers to the stage
			// being left; on the first change after start this is the stage loaded in OnInit.
			StatisticSystem.ProgressEvent( StatisticSystem.ProgressEventStatus.Complete, "Tutorial", _currentStageName );
			if ( _currentStageName == _lastTutorStage )
			{
				TrackingSystem.Instance.TutorEnd();
				StatisticSystem.ProgressEvent( StatisticSystem.ProgressEventStatus.Complete, "MainTutorial" );
			}

			// An empty name ends the tutorial; any other name prepares the interface only when
			// coming from an inactive state, then loads that stage.
			if ( string.IsNullOrEmpty( s ))
			{
				TutorOff();
				if ( TutorEnded != null )
				{
					TutorEnded.Invoke();
				}
			}
			else
			{
				if ( !IsTutorActive )
				{
					TutorPrepare();	
				}

				InitTutorStage( s );
			}
		}

		private void TutorOff()
		{
            GameStateManager.ReloadAppRequest -= GameStateManagerOnReloadAppRequest;
			IsTutorActive = false;

			// Reverses TutorPrepare and also resets button setups, the clickable object, the
			// camera lock and the main screen badges.
			ButtonsController.Instance.SetAllButtonsEnabled( true );
			ButtonsController.Instance.SetNewButtonEnableStatus( true );
			ButtonsController.Instance.ClearCurrentSetups();
			EventSystemManager.ExtendedInputModule.SetClickableObject( null );
			CameraManager.Instance.LockCameraMovement = false;

			_dataCenter.MapView.ShowResourceEffects( true );

			if ( _dialogManager != null )
			{
				_dialogManager.HideDialog();
				_dialogManager.HideSpeech();
			}

			if ( _currentStage != null )
			{
				_currentStage.StageDone -= CurrentStageDone;
				_currentStage.Uninit();
				_currentStage = null;
			}

			_guiManager.DisableBackButtonProcessing(false);
			SetCounterEnable(true);
			_dataCenter.GlobalMapView.SetBubblesInteractable(true);
			FacebookButton.ForceDisable = false;
			var screen = _guiManager.TryGet<ScreenMain>();
			if(screen != null)
			{
				screen.SetDisableBadges(false);
			}

		}

		/// <summary>
		/// isStartGame is true only for the stage restored in OnInit; if that stage has
		/// SkipOnReload, the game logic is asked to skip it, and the stage is neither initialised
		/// nor hooked to CurrentStageDone.
		/// </summary>
		private void InitTutorStage( string s, bool isStartGame = false )
		{
			_currentStageName = s;
			IsTutorActive = !string.IsNullOrEmpty( _currentStageName );

			if ( IsTutorActive )
			{
				StatisticSystem.ProgressEvent( StatisticSystem.ProgressEventStatus.Start, "Tutorial", _currentStageName );
				// The previous stage drops its helper subscriptions before the new one receives
				// freshly built helpers.
				if ( _currentStage != null )
				{
					_currentStage.StageDone -= CurrentStageDone;
					_currentStage.Uninit();
					_currentStage = null;
				}
				//Load Tutor settings from file
				TextAsset tutorSettings = Resources.Load<TextAsset>( "Tutorial/" + _currentStageName );
				_currentStage = JsonFx.Json.JsonReader.Deserialize<TutorialStage>( tutorSettings.text );
				Resources.UnloadAsset( tutorSettings );

				if ( isStartGame && _currentStage.SkipOnReload )
				{
					_logic.Commands.SkipTutorStage();
				}
				else
				{
					_currentStage.StageDone += CurrentStageDone;

					// Every stage gets new helper instances, and each helper receives every start,
					// deferred and skip action of the stage.
					List<BaseHelper> helpers = new List<BaseHelper>();
					helpers.Add( new BattleHelper( _dataCenter, _logic, _guiManager ) );
					helpers.Add( new CameraHelper( _dataCenter, _logic ) );
					helpers.Add( new GlobalMapHelper( _dataCenter, _logic ) );
					helpers.Add( new GuiHelper( _guiManager, _dataCenter, _logic ) );
					helpers.Add( new InputHelper( _dataCenter, _tickScheduler, _logic ) );
					helpers.Add( new MapHelper(_dataCenter, _tapProvider) );
					helpers.Add( new SlHelper( _dataCenter, _logic, _guiManager ) );

					_currentStage.Init( _dialogManager, helpers, _commonStageSettings, _logic, _guiManager, _dataCenter );
				}
			}

		}

		/// <summary>
		/// Only logs and unsubscribes; moving to another stage happens through
		/// OnTutorialStageChanged.
		/// </summary>
		private void CurrentStageDone()
		{
			Debug.Log("Stage done: " + _currentStage.Name);
			_currentStage.StageDone -= CurrentStageDone;
		}
	}
}
