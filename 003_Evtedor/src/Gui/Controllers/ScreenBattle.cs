/*
 * Builds the battle overlay's action buttons and routes taps to BattleTool. Init stores the tool
 * and the time manager, then clones a template button once per squad and once per touchable action
 * other than deploy. Squad buttons select "deploy" with the squad's extId. Action buttons select
 * the action by name with -1. Selecting one button deselects the others and passes the action and
 * its argument to BattleTool. Retreat selects and clicks at once. The speed button advances the
 * time manager and redraws the speed label.
 */
using System;
using System.Collections.Generic;
using evtedor.battle;
using Evtedor.Battle;
using Evtedor.Battle.Initialization;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over a battle: a button for each squad's deploy (its hero goes with it) and each
    /// action tapped on the map, the retreat button, the battle speed button and the button that
    /// selects all squads at once.
    /// </summary>
    public class ScreenBattle : GuiController
    {
        [SerializeField]
        private Text _speedText = null;

        [SerializeField]
        private BattleActionButton _actionButton = null;

        /// <summary>
        /// All cloned buttons, walked through on each selection so that only one stays selected.
        /// </summary>
        private readonly List<BattleActionButton> _actionButtons = new List<BattleActionButton>();
        private BattleTool _battleTool;
        private BattleTimeManager _timeManager;

        public event Action OnAllSquadsSelectedByGroup;

        public void Init(BattleTool battleTool, BattleTimeManager timeManager, string cellId, int battleReportId)
        {
            _battleTool = battleTool;
            _timeManager = timeManager;
            UpdateSpeed();
            var state = State.instance;
            // Every squad button shows deploy's cost, because each squad's deploy is the same
            // action.
            var deploy = (ActionDef)state.defs.actions.get("deploy");
            for (int i = 0; i < state.squads.length; i++)
            {
                var squad = (Squad)state.squads.__get(i);
                // A squad with extId 2 gives a button named "Squad2" that selects ("deploy", 2).
                AddActionButton("Squad" + squad.extId, "deploy", squad.extId, deploy.cost);
            }
            foreach (var name in State.keys(state.defs.actions))
            {
                var action = BattleAction.Create(name);
                // Names with no BattleAction (null), or whose action is not Touchable, get no
                // button. deploy is skipped because the squad buttons already cover it.
                if (name != "deploy" && action != null && action.Touchable)
                {
                    AddActionButton(name, name, -1, ((ActionDef)state.defs.actions.get(name)).cost);
                }
            }
        }

        private void AddActionButton(string buttonName, string action, int arg, int cost)
        {
            // The template is never used directly. Each clone goes under the template's parent and
            // is switched on, which leaves the template as it was.
            var button = Instantiate(_actionButton);
            button.name = buttonName;
            button.transform.SetParent(_actionButton.transform.parent, false);
            button.gameObject.SetActive(true);
            button.Init(cost, null);
            button.Enable = true;
            // The lambda captures this call's button, action and arg, so each clone reports its
            // own action. It runs whatever value selected has.
            button.Select += selected => OnActionSelected(button, action, arg);
            _actionButtons.Add(button);
        }

        private void OnActionSelected(BattleActionButton button, string action, int arg)
        {
            foreach (var other in _actionButtons)
            {
                if (other != button)
                {
                    other.Selected = false;
                }
            }
            _battleTool.Select(action, arg);
        }

        /// <summary>
        /// Every attacker leaves at once and the battle is lost.
        /// </summary>
        public void OnRetreatClicked()
        {
            _battleTool.Select("retreat", -1);
            // The click is made at once, so the retreat needs no tap on the map after the button.
            _battleTool.OnClick(Vector2.zero);
        }

        public void OnSpeedClicked()
        {
            _timeManager.ChangeSpeed();
            UpdateSpeed();
        }

        public void OnSelectAllSquadsClicked()
        {
            // Nothing happens while no handler is subscribed.
            if (OnAllSquadsSelectedByGroup != null)
            {
                OnAllSquadsSelectedByGroup();
            }
        }

        private void UpdateSpeed()
        {
            // A current speed of 2 shows as "x2".
            _speedText.text = "x" + _timeManager.GetCurrentSpeed();
        }
    }
}
