using System;
using System.Collections.Generic;
using evtedor.battle;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// The player's hand in a battle: the battle screen selects an action (with its argument, a
    /// squad id for deploy and flare), and a tap on the map does it there, in the running
    /// simulation. Every action done is recorded in the action storage.
    /// </summary>
    public class BattleTool : IClickEventListener
    {
        private readonly ActionEntryStorage _storage;
        private readonly Dictionary<string, int> _useCounts = new Dictionary<string, int>();
        private string _action;
        private int _arg = -1;

        public BattleTool(ActionEntryStorage storage)
        {
            _storage = storage;
        }

        /// <summary>
        /// The action selected and its arguments (squad ids).
        /// </summary>
        public event Action<string, object[]> ActionSelected;

        /// <summary>
        /// Each tap's action, how it went, and its argument.
        /// </summary>
        public event Action<BattleAction, BattleActionClickResult, int> ActionExecuted;

        /// <summary>
        /// While true, taps do nothing (the tutorial holds the player's hand).
        /// </summary>
        public bool LockBattleActions { get; set; }

        public void Select(string action, int arg)
        {
            _action = action;
            _arg = arg;
            if (ActionSelected != null)
            {
                ActionSelected(action, new object[] { arg });
            }
        }

        /// <summary>
        /// Drops the selected action; taps do nothing until the next one is selected.
        /// </summary>
        public void Release()
        {
            _action = null;
            _arg = -1;
        }

        public int GetActionUseCount(string action)
        {
            int count;
            return _useCounts.TryGetValue(action, out count) ? count : 0;
        }

        /// <summary>
        /// coords are the tapped point on the ground, in cells.
        /// </summary>
        public void OnClick(Vector2 coords)
        {
            if (LockBattleActions || _action == null || State.instance == null)
            {
                return;
            }

            BattleAction action = BattleAction.Create(_action);
            if (action == null)
            {
                return;
            }
            action.Coords = coords;

            State state = State.instance;
            BattleActionClickResult result;
            if (state.doAction(_action, coords.x, coords.y, _arg))
            {
                result = BattleActionClickResult.Success;
                _storage.Add(_action, coords.x, coords.y, _arg, state.time);
                _useCounts[_action] = GetActionUseCount(_action) + 1;
            }
            else
            {
                result = GetFailure(state, _action);
            }

            if (ActionExecuted != null)
            {
                ActionExecuted(action, result, _arg);
            }
        }

        /// <summary>
        /// Why the simulation refused the action: the energy it costs now, the deploy zone, or
        /// something else.
        /// </summary>
        private static BattleActionClickResult GetFailure(State state, string name)
        {
            var def = state.defs.actions.get(name) as ActionDef;
            if (def != null)
            {
                int uses = state.actionUses.exists(name) ? haxe.lang.Runtime.toInt(state.actionUses.get(name)) : 0;
                if (def.cost + def.costInc * uses > state.energy)
                {
                    return BattleActionClickResult.NotEnoughEnergy;
                }
            }
            return name == "deploy" ? BattleActionClickResult.InvalidDeploy : BattleActionClickResult.Unknown;
        }
    }
}
