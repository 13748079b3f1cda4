using System;

namespace Evtedor.Tutorial
{
    /// <summary>
    /// This attribute marks methods, that must be used to apply current tutorial event, 
    /// excepts those, that has actions directed as "want to skip current tutorial event"
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DefferedHandlerAttribute : Attribute
    {
        /// <summary>
        /// Mark current method as a "handler" for some "Tutorial" action.
        /// </summary>
        /// <param name="action">Action, for which current method works.</param>
        public DefferedHandlerAttribute(TutorSkipActionType action)
        {
            // Used as the lookup key. BaseHelper keeps only the first method found per action
            // type.
            ActionType = action;
        }

        /// <summary>
        /// Action, for which current method works.
        /// </summary>
        public TutorSkipActionType ActionType { get; private set; }
    }
}
