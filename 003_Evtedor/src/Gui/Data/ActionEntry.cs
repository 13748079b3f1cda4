/*
 * Wraps an Inspector-chosen target and method name, and Awake binds them into an Action. Awake
 * must run before Action is read. The named method must be public, take no parameters and return
 * void to fit Action.
 */
using System;
using System.Reflection;
using UnityEngine;

namespace Evtedor.Gui.Data
{
    [Serializable]
    public class ActionEntry
    {
        [SerializeField]
        UnityEngine.Object _target;

        [SerializeField]
        string _method;

        [SerializeField]
        [HideInInspector]
        string[] _candidates;

        [HideInInspector]
        [SerializeField]
        UnityEngine.Object _component;

        public Action Action { get; private set; }

        public void Awake()
        {
            // _component is used when it is set; otherwise _target is used. The method is looked
            // up on the runtime type of that object.
            Action = Delegate.CreateDelegate(typeof(Action), _component ?? _target, 
                (_component ?? _target).GetType().GetMethod(_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static)) as Action;
        }
    }
}
