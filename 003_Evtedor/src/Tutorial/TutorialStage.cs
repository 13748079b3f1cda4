/*
 * Runs one tutorial stage as a sequence of substages read from JSON. Init stores the services,
 * subscribes to every helper's SkipActionDone and applies substage 0. Applying a substage runs its
 * start and deferred actions, closes messages, applies locks and highlights, shows messages and
 * finally hands its skip actions to the helpers. Each SkipActionDone (in AND mode only the last
 * awaited one) logs the finished substage and applies the next; after the last substage StageDone
 * is raised. A substage without skip actions completes as soon as it is applied.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Gui.Controllers;
using Evtedor.Tutorial.Helpers;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Tutorial
{
	public class TutorialStage
	{
		private int _currentSubStage;
		private TutorialDialogManager _dialogManager;
		private List<BaseHelper> _helpers;
		private ISharedLogic _sharedLogic;
		private GuiManager _guiManager;
		private DataCenter _dataCenter;
		/// <summary>
		/// Set per substage from the SkipActionsModeAnd key; when true, the substage waits for
		/// _awaitingSkipActionsCount completions instead of only the first.
		/// </summary>
		private bool _isSkipActionsModeAnd = false;
		private int _awaitingSkipActionsCount;

		[JsonFx.Json.JsonName("subStages")]
		public List<TutorialSubStage> SubStages { get; private set; }

		[JsonFx.Json.JsonName("name")]
		public string Name { get; private set; }

		[JsonFx.Json.JsonName("skipOnReload")]
		public bool SkipOnReload { get; private set; }

		[JsonFx.Json.JsonName("skipEventLog")]
		public bool SkipEventLog { get; private set; }

		public event Action StageDone;

		/// <summary>
		/// SubStages needs at least one entry. The common settings' locks are applied after
		/// substage 0, so where both name the same button the common setting is the last one
		/// applied.
		/// </summary>
		public void Init( TutorialDialogManager dialogManager, List<BaseHelper> helpers, TutorialSubStage commonStateSettings, ISharedLogic sharedLogic, GuiManager guiManager, DataCenter dataCenter )
		{
			Debug.Log("Start tutorial stage : " + Name);
			_helpers = helpers;
			_sharedLogic = sharedLogic;
			_guiManager = guiManager;
			_dataCenter = dataCenter;

			if ( dialogManager == null )
			{
				throw new ArgumentNullException( "dialogManager" );
			}
			_dialogManager = dialogManager;
			_currentSubStage = 0;

			foreach ( var helper in helpers )
			{
				// Helpers are subscribed once for the whole stage and unsubscribed in Uninit.
				helper.SkipActionDone += SubStageDone;
			}

			ApplySubStage( SubStages[_currentSubStage] );

			if ( commonStateSettings != null )
			{
				ApplyButtonLocks( commonStateSettings );
			}
		}

		/// <summary>
		/// Clears each helper's skip events before the next substage hands out new skip actions.
		/// </summary>
		public void ClearEvents()
		{
			if ( _helpers == null )
			{
				return;
			}

			foreach ( BaseHelper helper in _helpers )
			{
				helper.ClearSkipEvents();
			}
		}

		private void SubStageDone()
		{
			if ( _isSkipActionsModeAnd == true )
			{
				// AND mode example: three skip actions set the count to 3; the first two
				// completions return here and the third advances.
				_awaitingSkipActionsCount--;

				if ( _awaitingSkipActionsCount > 0 )
				{
					return;
				}
			}
				
			ClearEvents();

			// Sent before the index is advanced, so the event names the substage that just
			// finished.
			SendEvent();
			_currentSubStage ++;
			// Advancing past the last substage raises StageDone instead. ApplySubStage can call
			// back into this method when a substage has no skip actions, so several substages may
			// complete within one call.
			if ( _currentSubStage < SubStages.Count )
			{
				ApplySubStage( SubStages[_currentSubStage] );
			}
			else
			{
				if ( StageDone != null )
				{
					StageDone();
				}
			}
		}

		private void SendEvent()
		{
			if ( !SkipEventLog )
			{
				TutorialStageDoneEvent ev = MellanoStats.CreateEvent<TutorialStageDoneEvent>( false );
				ev.TutorialStage = Name;
				ev.TutorialSubStage = string.Empty;
				
				// A substage without a name leaves TutorialSubStage empty, and then no event is
				// sent.
				if ( _currentSubStage < SubStages.Count && SubStages[_currentSubStage] != null )
				{
					ev.TutorialSubStage = SubStages[_currentSubStage].Name;
				}
		
				if ( !string.IsNullOrEmpty( ev.TutorialSubStage ) )
				{
					MellanoStats.SendEvent( ev );
				}
			}
		}

		/// <summary>
		/// Returns at once if Init never ran, since _helpers is still null then.
		/// </summary>
		public void Uninit()
		{
			if ( _helpers == null )
			{
				return;
			}

			ClearEvents();

			foreach ( BaseHelper helper in _helpers )
			{
				helper.ClearDefferedEvents();
				helper.SkipActionDone -= SubStageDone;
			}
		}

		private void ApplySubStage( TutorialSubStage subStage )
		{
			// Skip actions are created last, because a substage without them completes, and may
			// apply the next one, inside CreateSkipActions.
			Debug.Log( "Apply substage " + _currentSubStage + " : " + Name );

			ApplyStartActions( subStage );
			ApplyDefferedActions( subStage );
			//CLOSE MESSAGES
			if ( subStage.CloseMessages != null )
			{
				foreach ( TutorMessageType msg in subStage.CloseMessages )
				{
					CloseMsg( msg );
				}
			}
			//LOCKS
			ApplyButtonLocks( subStage );

			//HIGHLIGHT
			if ( subStage.HighlightButtons != null )
			{
				foreach ( var item in subStage.HighlightButtons )
				{
					// Read again for each button from the same AdditionalInfo; inScene stays false
					// unless the key is present and parses to true.
					bool inScene = false;
					if ( subStage.AdditionalInfo != null && subStage.AdditionalInfo.ContainsKey( "inScene" ) )
					{
						inScene = bool.Parse( subStage.AdditionalInfo["inScene"] );
					}
					var buttonScale = 1f;
					var buttonConsumable = true;

					if(inScene && subStage.AdditionalInfo != null)
					{
						if(subStage.AdditionalInfo.ContainsKey("buttonScale"))
						{
							// The value is a percentage turned into its inverse factor: "200"
							// gives 100f/200 = 0.5, and "50" gives 2.
							buttonScale = 100f / int.Parse(subStage.AdditionalInfo["buttonScale"]);
						}
						if(subStage.AdditionalInfo.ContainsKey("buttonConsumable"))
						{
							// Outside scene mode buttonConsumable stays true here, while
							// ApplyButtonLocks reads the same key regardless of inScene.
							buttonConsumable = bool.Parse(subStage.AdditionalInfo["buttonConsumable"]);
						}
					}

					// An ArrowTarget of None applies only the highlight material, with no arrow.
					if ( item.Value != ArrowTarget.None)
						ButtonsController.Instance.AddButtonArrow( item.Key, item.Value, inScene, buttonScale, buttonConsumable );
					ButtonsController.Instance.AddButtonMaterial( item.Key, buttonConsumable );
				}
			}
			//UNHIGHLIGHT
			if ( subStage.UnhighlightButtons != null )
			{
				foreach ( var item in subStage.UnhighlightButtons )
				{
					ButtonsController.Instance.RemoveButtonArrow( item );
					ButtonsController.Instance.RemoveButtonMaterial( item );
				}
			}
			//MESSAGES
			if ( subStage.Messages != null )
			{
				foreach ( var item in subStage.Messages )
				{
					// Keys are TutorMessageType names parsed ignoring case; an unknown name makes
					// Enum.Parse throw.
					ShowMessage( (TutorMessageType) Enum.Parse( typeof( TutorMessageType ), item.Key, true ), item.Value, subStage.AdditionalInfo );
				}
			}

			//TUTOR STEP
			CreateSkipActions( subStage );
		}

		/// <summary>
		/// Locks are applied before unlocks, so a button named in both lists ends up enabled.
		/// </summary>
		private void ApplyButtonLocks( TutorialSubStage subStage )
		{
			bool buttonsConsumable = true;
			if ( subStage.AdditionalInfo != null && subStage.AdditionalInfo.ContainsKey( "buttonConsumable" ) )
			{
				buttonsConsumable = bool.Parse( subStage.AdditionalInfo["buttonConsumable"] );
			}

			if ( subStage.LockButtons != null )
			{
				foreach ( var item in subStage.LockButtons )
				{
					ButtonsController.Instance.SetButtonEnabled( item, false, buttonsConsumable );
				}
			}
			if ( subStage.UnlockButtons != null )
			{
				foreach ( var item in subStage.UnlockButtons )
				{
					ButtonsController.Instance.SetButtonEnabled( item, true, buttonsConsumable );
				}
			}
		}

		private void ApplyStartActions( TutorialSubStage subStage )
		{
			if ( subStage.StartAction == null )
			{
				return;
			}

			foreach ( var startAction in subStage.StartAction )
			{
				// The key is parsed as the enum name, and the value and AdditionalInfo are passed
				// through to every helper.
				TutorStartActionType action = (TutorStartActionType)Enum.Parse( typeof( TutorStartActionType ), startAction.Key, true );

				foreach ( BaseHelper helper in _helpers )
				{
					helper.ProcessAction( action, startAction.Value, subStage.AdditionalInfo );
				}
			}
		}

		private void ApplyDefferedActions( TutorialSubStage subStage )
		{
			if ( subStage.DefferedActions == null )
			{
				return;
			}

			foreach ( var ca in subStage.DefferedActions )
			{
				TutorSkipActionType action = (TutorSkipActionType)Enum.Parse( typeof( TutorSkipActionType ), ca.Key, true );
				foreach ( BaseHelper helper in _helpers )
				{
					helper.ProcessDefferedAction( action, ca.Value, subStage.AdditionalInfo );
				}
			}
		}

		private void CreateSkipActions( TutorialSubStage subStage )
		{
			if ( subStage.SkipActions == null )
			{
				SubStageDone();
				return;
			}

			// Only the presence of the key is checked; any value turns AND mode on.
			_isSkipActionsModeAnd = subStage.AdditionalInfo != null && subStage.AdditionalInfo.ContainsKey( "SkipActionsModeAnd" );
			
			if ( _isSkipActionsModeAnd == true )
			{
				// The count equals the number of distinct skip action keys, not the number of
				// helpers.
				_awaitingSkipActionsCount = subStage.SkipActions.Count;
			}
			
			foreach ( var skipAction in subStage.SkipActions )
			{
				TutorSkipActionType action = (TutorSkipActionType)Enum.Parse( typeof( TutorSkipActionType ), skipAction.Key, true );

				foreach ( BaseHelper helper in _helpers )
				{
					helper.ProcessSkipAction( action, skipAction.Value, subStage.AdditionalInfo );
				}
			}
		}

		private void ShowMessage( TutorMessageType msgType, string message, Dictionary< string, string > _additionalValues )
		{
			string name;
			int dur, crossfadeMargin;

			switch ( msgType )
			{
				case TutorMessageType.NpcGeneral:
				case TutorMessageType.NpcVillian:
					name = "talk01";
					// Defaults are in milliseconds and are converted to seconds for ShowSpeech:
					// 2000 and 200 become 2 and 0.2.
					dur = 2000;
					crossfadeMargin = 200;

					if ( _additionalValues != null )
					{
						if ( _additionalValues.ContainsKey( "animName" ) )
						{
							name = _additionalValues["animName"];		
						}
						if ( _additionalValues.ContainsKey( "animDuration" ) )
						{
							dur = int.Parse( _additionalValues["animDuration"] );
						}

						if ( _additionalValues.ContainsKey( "animCrossFade" ) )
						{
							crossfadeMargin = int.Parse( _additionalValues["animCrossFade"] );						
						}
						
						// Switches the speech box to show the unit's icon, plus a callback that
						// opens that unit's research info dialog; the definition is looked up
						// again when the callback runs.
						if(_additionalValues.ContainsKey("MessageTypeUnit"))
                        {
                            var unitName = _additionalValues["MessageTypeUnit"];
                            var unitDef = _sharedLogic.Defs.units[unitName];
                            _dialogManager.SetUnitMode(unitDef.icon, () =>
                                {
                                        var uDef = _sharedLogic.Defs.units[unitName];
                                        var entry = InfoDialogEntry.Create(uDef, unitName, _dataCenter.ResearchModel.GetUnitLevel(unitName), -1, _sharedLogic.Defs, _sharedLogic);
                                        var dialog = _guiManager.Show<ResearchItemInfoDialog>(Elravan.Gui.DisplayMode.Hide);
                                        dialog.Init(entry, () => { }, true);
                                });
                        }
					}

					// The type name, NpcGeneral or NpcVillian, is passed as the speaker key,
					// matching the names TutorialModel gives the dialog manager.
					_dialogManager.ShowSpeech(msgType.ToString(), name, dur/1000f, crossfadeMargin/1000f, message);
					break;
				case TutorMessageType.Lockdown:
					_dialogManager.ShowDialog( TutorialDialogManager.DialogType.LockDown, message );
					break;
				case TutorMessageType.ShortMsg:
					_dialogManager.ShowDialog( TutorialDialogManager.DialogType.Short, message );
					break;
			}
		}

		private void CloseMsg( TutorMessageType msg )
		{
			switch ( msg )
			{
				case TutorMessageType.NpcGeneral:
				case TutorMessageType.NpcVillian:
					_dialogManager.HideSpeech();
					break;
				case TutorMessageType.Lockdown:
				case TutorMessageType.ShortMsg:
					_dialogManager.HideDialog();
					break;
			}
		}
	}

	/// <summary>
	/// One substage as read from JSON, also used for the common settings file; the action
	/// dictionaries map enum names to string arguments.
	/// </summary>
	public class TutorialSubStage
	{
		[JsonFx.Json.JsonName("name")]
		public string Name { get; private set; }

		[JsonFx.Json.JsonName("lockButtons")]
		public List<string> LockButtons { get; private set; }

		[JsonFx.Json.JsonName("unlockButtons")]
		public List<string> UnlockButtons { get; private set; }

		[JsonFx.Json.JsonName("messages")]
		public Dictionary<string, string> Messages { get; private set; }

		[JsonFx.Json.JsonName("closeMessages")]
		public List<TutorMessageType> CloseMessages { get; private set; }

		/// <summary>
		/// When absent, the substage completes as soon as it is applied.
		/// </summary>
		[JsonFx.Json.JsonName("skipActions")]
		public Dictionary<string, string> SkipActions { get; private set; }

		[JsonFx.Json.JsonName("defferedActions")]
		public Dictionary<string, string> DefferedActions { get; private set; }

		[JsonFx.Json.JsonName("highlightButtons")]
		public Dictionary< string, ArrowTarget > HighlightButtons { get; private set; }

		[JsonFx.Json.JsonName("unhighlightButtons")]
		public List< string > UnhighlightButtons { get; private set; }

		[JsonFx.Json.JsonName("startAction")]
		public Dictionary< string, string > StartAction { get; private set; }

		[JsonFx.Json.JsonName("additionalInfo")]
		public Dictionary< string, string > AdditionalInfo { get; private set; }
	}
}
