// Stand-in for Unity's UnityEngine.Events.UnityEventBase: the listeners of an event.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> Listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }
    }
}
