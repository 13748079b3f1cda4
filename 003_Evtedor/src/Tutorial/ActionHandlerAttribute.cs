/*
 * Tags a method with the tutorial start action type it handles, fixed when the attribute is
 * constructed.
 */
using System;

namespace Evtedor.Tutorial
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ActionHandlerAttribute : Attribute
    {
        public ActionHandlerAttribute(TutorStartActionType action)
        {
            ActionType = action;
        }

        public TutorStartActionType ActionType { get; private set; }
    }
}
