using System;

namespace Evtedor.Tutorial
{
    [AttributeUsage(AttributeTargets.Method)]
    public class SkipHandlerAttribute : Attribute
    {
        public SkipHandlerAttribute(TutorSkipActionType action)
        {
            ActionType = action;
        }

        public TutorSkipActionType ActionType { get; private set; }
    }
}
