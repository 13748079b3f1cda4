// Stand-in for Unity's UnityEngine.Events.UnityEventBase: the listeners of an event, the runtime ones
// and the persistent ones a view file wires (a component's public method, as the inspector sets it).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> Listeners = new List<Delegate>();
        internal readonly List<PersistentCall> PersistentCalls = new List<PersistentCall>();

        public void RemoveAllListeners()
        {
            Listeners.Clear();
        }

        // A persistent call with its own argument passes it; one without gets the event's arguments
        // when the method takes them.
        internal void InvokePersistent(params object[] args)
        {
            foreach (var call in PersistentCalls.ToArray())
            {
                var target = call.Target;
                if (target == null)
                    continue;
                var methods = target.GetType().GetMethods().Where(m => m.Name == call.Method).ToArray();
                var method = methods.FirstOrDefault(m => m.GetParameters().Length == (call.HasArgument ? 1 : args.Length))
                             ?? methods.First(m => m.GetParameters().Length == 0);
                var parameters = method.GetParameters();
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, parameters.Length == 0 ? new object[0]
                    : call.HasArgument ? new[] {Convert(call.Argument, parameters[0].ParameterType)} : args, null);
            }
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
                return value;
            // An object argument gives its component of the parameter's type.
            if (value is GameObject argument)
                return argument.GetComponent(type);
            return type.IsEnum ? Enum.Parse(type, value.ToString()) : System.Convert.ChangeType(value, type);
        }

        // The target is the holder's component of its type when the event runs, as the holder's
        // behaviour may come after the view is made (a screen's own class added to its prefab).
        internal sealed class PersistentCall
        {
            public GameObject Holder;
            public Type Component;

            public Object Target
            {
                get { return Holder == null ? null : Holder.GetComponent(Component); }
            }

            public string Method;
            public bool HasArgument;
            public object Argument;
        }
    }
}
