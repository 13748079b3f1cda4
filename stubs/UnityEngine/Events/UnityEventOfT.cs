// Stand-in for Unity's UnityEngine.Events.UnityEvent<T0>: invokes its listeners with the argument.
using System;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Listeners.Add(call);
        }

        /// <summary>
        /// Only the first copy of a listener added twice is removed here, whereas Unity removes
        /// every matching call.
        /// </summary>
        public void RemoveListener(UnityAction<T0> call)
        {
            Listeners.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> listener in Listeners.ToArray())
                listener(arg0);
        }
    }
}
