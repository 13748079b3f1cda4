// Stand-in for Unity's UnityEngine.Events.UnityEvent: invokes its listeners in the order they came.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Listeners.Remove(call);
        }

        public void Invoke()
        {
            InvokePersistent();
            foreach (UnityAction listener in Listeners.ToArray())
                listener();
        }
    }
}
