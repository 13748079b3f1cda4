using System;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Common
{
    /// <summary>
    /// One persistent object whose Update calls every subscribed action once a frame, for code
    /// that is not a MonoBehaviour itself. An action subscribes once however often it is added,
    /// and may subscribe or unsubscribe actions (itself too) while it runs.
    /// </summary>
    public class UpdateProvider : MonoBehaviour
    {
        private static UpdateProvider _instance;

        private readonly List<Action> _actions = new List<Action>();
        private readonly List<Action> _running = new List<Action>();

        public static UpdateProvider Instance
        {
            get
            {
                if (_instance == null)
                {
                    var go = new GameObject("UpdateProvider");
                    DontDestroyOnLoad(go);
                    _instance = go.AddComponent<UpdateProvider>();
                }
                return _instance;
            }
        }

        public void SubscribeUpdate(Action action)
        {
            if (!_actions.Contains(action))
            {
                _actions.Add(action);
            }
        }

        public void UnSubscribeUpdate(Action action)
        {
            _actions.Remove(action);
        }

        private void Update()
        {
            _running.Clear();
            _running.AddRange(_actions);
            foreach (Action action in _running)
            {
                // An action taken off by one that ran before it this frame is skipped.
                if (_actions.Contains(action))
                {
                    action();
                }
            }
        }

        private void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }
    }
}
