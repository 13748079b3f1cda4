/*
 * Shows hint arrows to a player in the sessions just after finishing the tutorial. When game data
 * is initialised, it compares the session number with the session the tutorial was done in. For a
 * difference of 0 or 1, it schedules a timed arrow on the global map button, rescheduling with a
 * short delay while windows, info panels, a non-normal location mode or a tutorial stage are in
 * the way. That arrow is removed on a tutorial stage change, a GUI stack change or an info panel
 * opening. Entering the global map cancels the pending timer and, within the same session window,
 * adds a one-time arrow on the attack button that goes away when a global map menu closes.
 */
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using Evtedor.Tutorial;
using Evtedor.Views.Common;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Models
{
    public class GameplayHelper
    {
        private readonly ISharedLogic _logic;
        private readonly GlobalMap.GlobalMapView _globalMapView;
        private readonly GuiManager _guiManager;
        private readonly DataCenter _dataCenter;
        /// <summary>
        /// True while the global map button arrow is shown by this class.
        /// </summary>
        private bool _arrowEnabled;
        private bool _attackButtonArrowEnabled;
        /// <summary>
        /// Set on the first qualifying global map visit, so the attack button help runs at most
        /// once per instance.
        /// </summary>
        private bool _globalMapItemHelp;
        private ITickEvent _tickEvent;

        public GameplayHelper(ISharedLogic logic, GlobalMap.GlobalMapView globalMapView, GuiManager guiManager, DataCenter dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _globalMapView = globalMapView;
            _globalMapView.MenuStatusChanged += GlobalMapViewOnMenuStatusChanged;
            _logic.DataInited += LogicOnDataInited;
            GameStateManager.GameStateChanged += GameStateManagerOnGameStateChanged;
        }

        private void GlobalMapViewOnMenuStatusChanged(string MenuName, bool b)
        {
            // Acts only after the attack help has been shown and a menu closes. The handler then
            // unsubscribes itself, so this runs once.
            if (_globalMapItemHelp && !b)
            {
                if (_attackButtonArrowEnabled)
                {
                    ButtonsController.Instance.RemoveButtonArrow("GlobalMapAttackButton");
                    _attackButtonArrowEnabled = false;
                }
                _globalMapView.MenuStatusChanged -= GlobalMapViewOnMenuStatusChanged;
            }
        }

        private void LogicOnDataInited(GameData gameData)
        {
            gameData.self.tutorialStageChanged += SelfOnTutorialStageChanged;
            // If the tutorial is not finished yet, the arrow waits until the tutorial-done session
            // is set.
            if (gameData.self.tutorDoneSessionNumber == null)
            {
                gameData.self.tutorDoneSessionNumberChanged += SelfOnTutorDoneSessionNumberChanged;
            }
            else
            {
                // One is added to the session number here. For example, with the tutorial done in
                // session 5 and a current session of 5, the difference is 1; with a current
                // session of 6, it is 2, and no arrow is shown.
                ExecuteHelpActions(gameData.self.sessionNumber.Value + 1, gameData.self.tutorDoneSessionNumber.Value);
            }
        }

        private void SelfOnTutorialStageChanged(string s)
        {
            // A non-empty stage means a tutorial step is active, so the button arrow would get in
            // its way.
            if (_arrowEnabled && !string.IsNullOrEmpty(s))
                RemoveGlobalMapButtonArrow();
        }

        private void GameStateManagerOnGameStateChanged(GameState gameState)
        {
            if (gameState != null && gameState.IsGlobalMap)
            {
                _arrowEnabled = false;
                // Reaching the global map makes the delayed button arrow pointless, so the pending
                // timer is cancelled.
                if (_tickEvent != null)
                    _tickEvent.Dispose();
                _tickEvent = null;
                if (!_globalMapItemHelp)
                {
                    if (_logic.Data.self.tutorDoneSessionNumber != null
                        && string.IsNullOrEmpty(_logic.Data.self.tutorialStage))
                    {
                        _globalMapItemHelp = true;
                        // Unlike the data-init path, no 1 is added here. The attack arrow shows in
                        // the session the tutorial was done and in the next one.
                        var difference = _logic.Data.self.sessionNumber.Value -
                                         _logic.Data.self.tutorDoneSessionNumber.Value;
                        switch (difference)
                        {
                            case 0:
                            case 1:
                                PrepareActions();
                                ButtonsController.Instance.AddButtonArrow("GlobalMapAttackButton", ArrowTarget.Right, true, 1, true);
                                _attackButtonArrowEnabled = true;
                                break;
                        }
                    }
                }
            }
        }

        private void SelfOnTutorDoneSessionNumberChanged(int? i)
        {
            // Unsubscribed at once, so the arrow is scheduled only the first time the value is
            // set.
            _logic.Data.self.tutorDoneSessionNumberChanged -= SelfOnTutorDoneSessionNumberChanged;
            if (i != null)
                ExecuteHelpActions(_logic.Data.self.sessionNumber.Value, i.Value);
        }

        private void ExecuteHelpActions(int sessionNumber, int tutorDoneSessionNumber)
        {
            switch (sessionNumber - tutorDoneSessionNumber)
            {
                case 0:
                case 1:
                    // The delay grows with the difference: 0 gives 60 and 1 gives 120, which
                    // ShowArrow then multiplies by 1000.
                    ShowArrow(60*(sessionNumber - tutorDoneSessionNumber + 1));
                    break;
            }
        }

        private void ShowArrow(int timer)
        {
            PrepareActions();
            _tickEvent = _logic.GlobalTicks.AddIn(timer * 1000);
            _tickEvent.Complete += TickEventOnComplete;
        }

        private void TickEventOnComplete()
        {
            // The fired tick is forgotten so that entering the global map won't dispose it again.
            _tickEvent = null;
            if (!NeedDelay())
            {
                ButtonsController.Instance.AddButtonArrow("GlobalMapButton", ArrowTarget.TopLeft, true);
                _arrowEnabled = true;
                var mainScreen = _guiManager.TryGet<ScreenMain>();
                if (mainScreen != null)
                {
                    // The arrow stays until the first info panel opens or the GUI stack changes.
                    mainScreen.OnInfoPanelOpen += ScreenMainOnOnInfoPanelOpen;
                }
                _guiManager.OnGuiStackChanged += GuiManagerOnOnGuiStackChanged;
            }
            else
                ShowArrow(5);
        }

        private void GuiManagerOnOnGuiStackChanged(Elravan.Gui.GuiControllerBase guiControllerBase, bool b)
        {
            RemoveGlobalMapButtonArrow();
        }

        private void ScreenMainOnOnInfoPanelOpen()
        {
            RemoveGlobalMapButtonArrow();
        }

        private void RemoveGlobalMapButtonArrow()
        {
            // Both handlers are detached here, so whichever trigger removes the arrow first ends
            // the other's subscription too.
            ButtonsController.Instance.RemoveButtonArrow("GlobalMapButton");
            _arrowEnabled = false;
            var mainScreen = _guiManager.TryGet<ScreenMain>();
            if (mainScreen != null)
            {
                mainScreen.OnInfoPanelOpen -= ScreenMainOnOnInfoPanelOpen;
            }
            _guiManager.OnGuiStackChanged -= GuiManagerOnOnGuiStackChanged;
        }

        private void PrepareActions()
        {
            // The prefab and container are set again before each arrow is shown, since
            // ButtonsController is a shared instance.
            var arrow = Resources.Load<GameObject>("Gui/Tutorial/TutorialArrow");
            ButtonsController.Instance.SetArrowPrefab(arrow);
            ButtonsController.Instance.SetArrowContainer(GameObject.FindObjectOfType<Gui.Canvases.TopCanvas>());
        }

        /// <summary>
        /// Returns true if any open window, a non-normal location mode, an active tutorial stage or
        /// an open info panel would clash with the arrow.
        /// </summary>
        private bool NeedDelay()
        {
            if (_guiManager.HasOpenWindows())
                return true;
            if (_dataCenter.LocationView.LocationMode != LocationMode.Normal)
                return true;
            if (!string.IsNullOrEmpty(_logic.Data.self.tutorialStage))
                return true;
            var mainScreen = _guiManager.TryGet<ScreenMain>();
            if (mainScreen != null && mainScreen.IsInfoPanelsOpen())
                return true;
            return false;
        }
    }
}
