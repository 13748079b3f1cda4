/*
 * Runs the battle-related tutorial steps, each method tagged with an attribute that ties it to a
 * tutorial action type. [ActionHandler] methods act at once on the running battle, found by
 * casting State.instance.eventHandler to BattleVisualizer, and do nothing when there is no state
 * or the cast fails. [SkipHandler] methods subscribe to a game, battle or screen event and call
 * FireSkipAction once the awaited condition is met, unsubscribing as they fire. Fields remember
 * what each pending skip is waiting for. ClearSkipEvents and ClearDefferedEvents use those fields
 * to detach whatever is still subscribed when a step is abandoned.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Elravan.Common;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.SharedLogic;
using UnityEngine;

namespace Evtedor.Tutorial.Helpers
{
    public class BattleHelper : BaseHelper
    {
        private readonly ISharedLogic _logic;
        /// <summary>
        /// True while GameStateManagerOnSwitchBattleComplete is attached to
        /// GameStateManager.SwitchComplete, so ClearSkipEvents knows it has a handler to remove.
        /// </summary>
        private bool _switchUsed;
        /// <summary>
        /// Disposed and reset to null by ClearDefferedEvents.
        /// </summary>
        private ITickEvent _tick;

        private GuiManager _guiManager;

        public BattleHelper(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager) : base(dataCenter)
        {
            _logic = logic;
            _guiManager = guiManager;
        }
        
        /// <summary>
        /// Attaches OnActionExecuted, so every successful battle action hides the battle arrow. The
        /// handler does not detach itself; it stays attached until ClearDefferedEvents removes it.
        /// </summary>
        [DefferedHandler(TutorSkipActionType.BattleActionDone)]
        protected void DefferedBattleActionDone(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleTool.ActionExecuted += OnActionExecuted;
                }
            }
        }

        [ActionHandler(TutorStartActionType.SetEnableActions)]
        protected void SetEnableActions(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                // bool.Parse accepts only "true" or "false" (case-insensitive, surrounding
                // whitespace allowed) and throws on anything else. The static flag is set only
                // while a battle state exists.
                ScreenBattleGroup.EnableClick = bool.Parse(value);
            }
        }

        [ActionHandler(TutorStartActionType.TimeScale)]
        protected void TimeScale(string value, Dictionary<string, string> additionalParams)
        {
            // Parsed with the invariant culture, so "0.5" reads the same on any locale. A value of
            // 0 pauses the game.
            Time.timeScale = float.Parse(value, CultureInfo.InvariantCulture);
            if (Time.timeScale < float.Epsilon && State.instance != null)
            {
                // Like its neighbours this checks State.instance first, so with no battle running
                // a zero scale only pauses the game.
                BattleVisualizer visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // When time is stopped inside a battle, the battle tool is released as well as
                    // the clock being frozen.
                    visualizer.BattleTool.Release();
                }
            }
        }

        [ActionHandler(TutorStartActionType.StopBattleTimer)]
        private void StopBattleTimer(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                // The parsed flag is passed straight through, so the step's value must be "true"
                // or "false".
                State.instance.StopInitialTimer(bool.Parse(value));
            }
        }

        /// <summary>
        /// Only a Success result hides the arrow. HideBattleArrow is called with an empty value and
        /// null parameters because it reads neither.
        /// </summary>
        private void OnActionExecuted(BattleAction battleAction, BattleActionClickResult result, int i)
        {
            if (result == BattleActionClickResult.Success)
            {
                HideBattleArrow(string.Empty, null);
            }
        }

        [ActionHandler(TutorStartActionType.AttackNpc)]
        protected void AttackNpc(string value, Dictionary<string, string> additionalParams)
        {
            // Coins are added before the battle starts. Here value is a global map cell id, and
            // the NPC map id of that open cell is passed to StartCellBattle along with it.
            _logic.Commands.AddTutorialBattleCoins();
            GameStateManager.StartCellBattle(value, _dataCenter.GlobalMapModel.GetOpenCell(value).NpcMapId);
        }

        [ActionHandler(TutorStartActionType.GotoMine)]
        protected void GotoMine(string value, Dictionary<string, string> additionalParams)
        {
            // A value equal to _lastCapturedSell means no literal cell id is given. The cell is
            // then looked up by the type in additionalParams["lastCapturedSellType"], which must
            // be present, or the dictionary indexer throws KeyNotFoundException.
            if (value == _lastCapturedSell)
            {
                string cellId = _dataCenter.GlobalMapModel.GetLastCapturedCell(additionalParams["lastCapturedSellType"]);
                if(cellId != null)
                {
                    // GoToMine takes the cell's player map id first and the cell id second. The
                    // literal-id branch below passes them in the same order.
                    GameStateManager.GoToMine(_dataCenter.GlobalMapModel.GetOpenCell(cellId).PlayerMapId, cellId);
                }
                else
                {
                    Debug.LogError("cant find LastCapturedObject with type " + additionalParams["lastCapturedSellType"]);
                }
                
            }
            else
            {
                GameStateManager.GoToMine(_dataCenter.GlobalMapModel.GetOpenCell(value).PlayerMapId, value);
            }
        }

        [ActionHandler(TutorStartActionType.LockBattleActions)]
        protected void LockBattleActions(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // This flag is what DoBattleAction temporarily lifts for its scripted click.
                    visualizer.BattleTool.LockBattleActions = bool.Parse(value);
                }
            }
        }

        [ActionHandler(TutorStartActionType.HighlightBattleMapItemOn)]
        protected void HighlightObject(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // value is parsed as the integer id of a battle map item; UnHighlightObject
                    // turns the same id off again.
                    visualizer.HighlightMapItem(int.Parse(value), true);
                }
            }
        }

        [ActionHandler(TutorStartActionType.HighlightBattleMapItemOff)]
        protected void UnHighlightObject(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.HighlightMapItem(int.Parse(value), false);
                }
            }
        }

        [ActionHandler(TutorStartActionType.DoBattleAction)]
        protected void DoBattleAction(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // The current lock is saved and cleared so that the scripted click goes
                    // through even while the player's actions are locked. It is then restored,
                    // leaving the lock as the step found it. For example, centerX "12.5" and
                    // centerY "3" produce OnClick(new Vector2(12.5, 3)).
                    bool lockActions = visualizer.BattleTool.LockBattleActions;
                    visualizer.BattleTool.LockBattleActions = false;
                    visualizer.BattleTool.OnClick(new Vector2(float.Parse(additionalParams["centerX"], CultureInfo.InvariantCulture), float.Parse(additionalParams["centerY"], CultureInfo.InvariantCulture)));
                    visualizer.BattleTool.LockBattleActions = lockActions;
                }
            }
        }

        [ActionHandler(TutorStartActionType.ShowBattleArrow)]
        protected void ShowBattleArrow(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    Vector3 pos;
                    // With ArrowGetPositionMethod, the position comes from a method found by name
                    // among this type's non-public instance methods, such as
                    // GetCenterOfFirstDeployZone. That method must take no arguments and return a
                    // Vector3, or the lookup or the cast fails.
                    if (additionalParams.ContainsKey("ArrowGetPositionMethod"))
                    {
                        string methodName = additionalParams["ArrowGetPositionMethod"];
                        pos = (Vector3)GetType().GetMethod(methodName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(this, new object[] { });
                    }
                    else
                    {
                        float z = 0;
                        if (additionalParams.ContainsKey("arrowZ"))
                        {
                            z = float.Parse(additionalParams["arrowZ"], CultureInfo.InvariantCulture);
                        }
                        // arrowY goes into the Z component and the optional arrowZ into Y,
                        // matching how CameraMoveToObject maps map coordinates to (x, 0, y). For
                        // example, arrowX "4" and arrowY "7" with no arrowZ give (4, 0, 7).
                        pos = new Vector3(float.Parse(additionalParams["arrowX"], CultureInfo.InvariantCulture), z, float.Parse(additionalParams["arrowY"], CultureInfo.InvariantCulture));
                    }
                    visualizer.ShowArrow(pos , -90);
                }
            }
        }

        /// <summary>
        /// Reached by name through ArrowGetPositionMethod. It returns Vector3.zero when no battle
        /// visualizer exists, so the arrow then points at the world origin.
        /// </summary>
        private Vector3 GetCenterOfFirstDeployZone()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    return visualizer.GetCenterOfFirstDeployZone();
                }
            }
            return Vector3.zero;
        }
        
        [ActionHandler(TutorStartActionType.HideBattleArrow)]
        protected void HideBattleArrow(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.HideArrow();
                }
            }
        }

        /// <summary>
        /// Holds the def name whose destruction is awaited; a non-empty value means
        /// OnObjectDestroyed is attached and ClearSkipEvents must detach it.
        /// </summary>
        protected string _awaitingObjectDestroyed;
        /// <summary>
        /// True only while OnAllSquadsSelectedByGroup is attached to the battle screen.
        /// </summary>
        protected bool _awaitingAllSquadsSelectedByGroup;
        [SkipHandler(TutorSkipActionType.SwitchComplete)]
        protected void SwitchComplete(string value, Dictionary<string, string> additionalParams)
        {
            // The subscription ends in GameStateManagerOnSwitchBattleComplete when the switch
            // finishes, or in ClearSkipEvents if the step is dropped first.
            GameStateManager.SwitchComplete += GameStateManagerOnSwitchBattleComplete;
            _switchUsed = true;
        }
        
        [SkipHandler(TutorSkipActionType.ObjectDestroyed)]
        protected void ObjectDestroyed(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    // The def is stored before subscribing, so the first event can already be
                    // compared against it.
                    _awaitingObjectDestroyed = value;
                    visualizer.OnObjectDestroyed += OnObjectDestroyed;
                }
            }
        }

        protected void OnObjectDestroyed(string def, int id)
        {
            // Only the def name is compared, so destroying any object with that def completes the
            // step; other destructions leave the subscription in place.
            if (_awaitingObjectDestroyed == def)
            {
                // The skip fires before cleanup, so _awaitingObjectDestroyed is still set while
                // FireSkipAction runs.
                FireSkipAction();
                CleanObjectDestroyed();
            }
        }

        /// <summary>
        /// Nulls the awaited def first, so ClearSkipEvents will not call this again even if no
        /// visualizer is found to unsubscribe from.
        /// </summary>
        protected void CleanObjectDestroyed()
        {
            _awaitingObjectDestroyed = null;
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.OnObjectDestroyed -= OnObjectDestroyed;
                }
            }
        }

        [SkipHandler(TutorSkipActionType.AllSquadsSelectedByGroup)]
        protected void AllSquadsSelectedByGroup(string value, Dictionary<string, string> additionalParams)
        {
            // If no battle screen is available, nothing is attached and the flag stays false.
            var screenBattle = _guiManager.TryGet<ScreenBattle>();
            if(screenBattle != null)
            {
                screenBattle.OnAllSquadsSelectedByGroup += OnAllSquadsSelectedByGroup;
                _awaitingAllSquadsSelectedByGroup = true;
            }
        }

        protected void OnAllSquadsSelectedByGroup()
        {
            FireSkipAction();
            CleanAllSquadsSelectedByGroup();
        }

        protected void CleanAllSquadsSelectedByGroup()
        {
            var screenBattle = _guiManager.TryGet<ScreenBattle>();
            if(screenBattle != null)
            {
                screenBattle.OnAllSquadsSelectedByGroup -= OnAllSquadsSelectedByGroup;
                _awaitingAllSquadsSelectedByGroup = false;
            }
        }

        /// <summary>
        /// Non-null exactly while GameStateManagerOnGameStateChanged is attached; holds the
        /// accepted state names.
        /// </summary>
        private string[] _targetStates;
        [SkipHandler(TutorSkipActionType.CurrentLocation)]
        protected void CurrentLocation(string value, Dictionary<string, string> additionalParams)
        {
            if (string.IsNullOrEmpty(value))
                return;
                
            // value lists acceptable game states separated by '|', compared with
            // GameState.ToString(). For example, "A|B" becomes ["A", "B"]. If the current state
            // already matches, the step completes at once without subscribing.
            string[] values = value.Split('|');
            if (values.Contains(GameStateManager.GameState.ToString()))
            {
                FireSkipAction();
            }
            else
            {
                _targetStates = values;
                GameStateManager.GameStateChanged += GameStateManagerOnGameStateChanged;
            }
        }

        private void GameStateManagerOnGameStateChanged(GameState gameState)
        {
            // A null state is ignored. On a match, the fields and subscription are cleared before
            // FireSkipAction, so a state change triggered by the skip cannot fire it twice.
            if (gameState != null && _targetStates.Contains(gameState.ToString()))
            {
                _targetStates = null;
                GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
                FireSkipAction();
            }
        }
        
        private void GameStateManagerOnSwitchBattleComplete(BattleVisualizer visualizer)
        {
            // Detaches before firing, so the skip fires only once per SwitchComplete subscription.
            GameStateManager.SwitchComplete -= GameStateManagerOnSwitchBattleComplete;
            _switchUsed = false;
            FireSkipAction();
        }
 
        [SkipHandler(TutorSkipActionType.BattleEnd)]
        protected void BattleEnd(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleEnded += OnBattleEnded;
                }
            }
        }


        /// <summary>
        /// The handler is removed when a visualizer is still reachable, but the skip fires either
        /// way.
        /// </summary>
        private void OnBattleEnded()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleEnded -= OnBattleEnded;
                }
            }
            FireSkipAction();
        }

        /// <summary>
        /// The action name a successful click must have; null or empty accepts any successful
        /// action.
        /// </summary>
        private string _awaitingBattleAction;
        [SkipHandler(TutorSkipActionType.BattleActionDone)]
        protected void BattleActionDone(string value, Dictionary<string, string> additionalParams)
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null)
                {
                    visualizer.BattleTool.ActionExecuted += BattleToolOnActionExecuted;
                    _awaitingBattleAction = value;
                }
            }
        }

        private void BattleToolOnActionExecuted(BattleAction battleAction, BattleActionClickResult result, int i)
        {
            if (result == BattleActionClickResult.Success)
            {
                // For example, when awaiting "X", a successful "Y" is ignored and the subscription
                // stays; a failed "X" is ignored too.
                if (string.IsNullOrEmpty(_awaitingBattleAction) || _awaitingBattleAction == battleAction.Name)
                {
                    if (State.instance != null)
                    {
                        var visualizer = State.instance.eventHandler as BattleVisualizer;
                        if (visualizer != null)
                        {
                            visualizer.BattleTool.ActionExecuted -= BattleToolOnActionExecuted;
                        }
                    }
                    FireSkipAction();
                    _awaitingBattleAction = null;
                }
            }
        }

        /// <summary>
        /// Undoes only what DefferedBattleActionDone attached, and disposes the tick. The
        /// BattleTool null check covers a visualizer whose tool is already gone.
        /// </summary>
        public override void ClearDefferedEvents()
        {
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                // A finished battle's visualizer has let its tool go.
                if (visualizer != null && visualizer.BattleTool != null)
                {
                    visualizer.BattleTool.ActionExecuted -= OnActionExecuted;
                }
            }

            if (_tick != null)
            {
                _tick.Dispose();
                _tick = null;
            }
        }

        /// <summary>
        /// Detaches each pending skip trigger of this helper. BattleActionDone and BattleEnd keep
        /// no flag, so their handlers are removed whenever a visualizer with a tool exists, whether
        /// or not they were attached.
        /// </summary>
        public override void ClearSkipEvents()
        {
            if (_switchUsed)
            {
                GameStateManager.SwitchComplete -= GameStateManagerOnSwitchBattleComplete;
                _switchUsed = false;
            }
            if (State.instance != null)
            {
                var visualizer = State.instance.eventHandler as BattleVisualizer;
                if (visualizer != null && visualizer.BattleTool != null)
                {
                    visualizer.BattleTool.ActionExecuted -= BattleToolOnActionExecuted;
                    _awaitingBattleAction = null;
                    visualizer.BattleEnded -= OnBattleEnded;
                }
            }
            if (_targetStates != null)
            {
                _targetStates = null;
                GameStateManager.GameStateChanged -= GameStateManagerOnGameStateChanged;
            }
            if (!string.IsNullOrEmpty(_awaitingObjectDestroyed))
            {
                CleanObjectDestroyed();
            }
            if(_awaitingAllSquadsSelectedByGroup)
            {
                CleanAllSquadsSelectedByGroup();
            }
        }
    }
}
