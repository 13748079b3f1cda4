using System;

namespace Evtedor.Utils
{
    /// <summary>
    /// Marks a method that a GUI event (a button's click) calls.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class EventHandlerAttribute : Attribute
    {
    }
}
