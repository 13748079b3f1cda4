using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Initialization;
using Evtedor.SharedLogic;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Plays a recorded battle: it loads and runs like an attack, with the replay screen over it
    /// and the player's taps locked, and does the recorded actions itself, each at the battle time
    /// it was done, so the battle goes as it went. It ends when the battle does, or at the
    /// recorded duration.
    /// </summary>
    public class ReplayManager : BattleManager
    {
        private List<ActionEntry> _actions;
        private int _duration;
        private int _next;
        private float _startTime;
        private float _replayTime;
        private evtedor.battle.State _state;
        private ScreenReplay _replayScreen;

        public ReplayManager(GuiManager guiManager, DataCenter dataCenter, ISharedLogic logic = null)
            : base(null, logic, guiManager, dataCenter)
        {
        }

        /// <summary>
        /// exitText and attackerName are the replay screen's caption: its exit and whose attack it
        /// shows; this client's replay screen has only its exit button, so they aren't shown.
        /// </summary>
        public void Init(IReplayDataProvider dataProvider, string exitText, string attackerName)
        {
            _actions = new List<ActionEntry>(dataProvider.ReplayActions ?? new List<ActionEntry>());
            _actions.Sort((a, b) => a.time.CompareTo(b.time));
            _duration = dataProvider.BattleDuration;
            _next = 0;
            End += CloseReplayScreen;
            Error += CloseReplayScreen;
            Init(dataProvider);
        }

        /// <summary>
        /// The replay's own clock starts with the battle's and runs first in each frame, so a
        /// recorded action is done before the battle steps past its time.
        /// </summary>
        protected override void OnQueueComplete(ILoadingTask task)
        {
            _state = evtedor.battle.State.instance;
            _startTime = Environment.TickCount;
            _replayTime = 0;
            UpdateProvider.Instance.SubscribeUpdate(ReplayUpdate);
            base.OnQueueComplete(task);

            var visualizer = _state.eventHandler as BattleVisualizer;
            if (visualizer != null)
            {
                visualizer.BattleTool.LockBattleActions = true;
            }
            _replayScreen = _guiManager.Show<ScreenReplay>(DisplayMode.Hide);
        }

        private void ReplayUpdate()
        {
            // Once its battle is over or gone (Uninit ends it), the replay lets go.
            evtedor.battle.State state = _state;
            if (state != evtedor.battle.State.instance || state.result != null)
            {
                UpdateProvider.Instance.UnSubscribeUpdate(ReplayUpdate);
                return;
            }

            float now = Environment.TickCount;
            _replayTime += (now - _startTime) * UnityEngine.Time.timeScale;
            _startTime = now;

            // One step of slack covers the battle's own clock, read a moment later this frame.
            while (_next < _actions.Count && _actions[_next].time <= _replayTime + evtedor.battle.State.STEP)
            {
                ActionEntry action = _actions[_next++];
                state.update(action.time);
                state.doAction(action.name, action.posX, action.posY, action.arg);
            }

            if (_duration >= 0 && _next >= _actions.Count && state.time >= _duration)
            {
                state.done();
            }
        }

        private void CloseReplayScreen()
        {
            if (_replayScreen != null)
            {
                _guiManager.Close(_replayScreen);
                _replayScreen = null;
            }
        }
    }
}
