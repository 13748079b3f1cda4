using System;
using System.Collections.Generic;
using System.Reflection;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Base class for all tutorial helpers. Remember : Helper - is a sort a special controller, which process some
    /// States in a game f in their own unique way. Helper works as a part of the tutorial controller and
    /// can't exist alone.
    /// </summary>
    public class BaseHelper
    {
        /// <summary>
        /// Key name shared by derived helpers.
        /// </summary>
        protected const string _lastCapturedSell = "lastCapturedSell";
        protected readonly DataCenter _dataCenter;
        #region Tutorial

        /// <summary>
        /// One start action can have several handlers; ProcessAction invokes all of them in
        /// reflection order.
        /// </summary>
        protected Dictionary<TutorStartActionType, List<MethodInfo>> _supportedTypes =
            new Dictionary<TutorStartActionType, List<MethodInfo>>();

        /// <summary>
        /// Only one skip handler per type is kept; any later duplicates are ignored.
        /// </summary>
        protected Dictionary<TutorSkipActionType, MethodInfo> _supportedSkipTypes =
            new Dictionary<TutorSkipActionType, MethodInfo>();

        protected Dictionary<TutorSkipActionType, MethodInfo> _supportedDefferedTypes =
            new Dictionary<TutorSkipActionType, MethodInfo>();


        /// <summary>
        /// Occurs every time, when "skip" action is done.
        /// </summary>
        public event Action SkipActionDone;

        /// <summary>
        /// Fires the skip action.
        /// </summary>
        protected void FireSkipAction()
        {
            if (SkipActionDone != null)
            {
                SkipActionDone();
            }
        }

        /// <summary>
        /// Determines whether [is start action supported] [the specified start action type].
        /// </summary>
        /// <param name="startActionType">Type of the start action.</param>
        /// <returns>
        /// Returns true, if this action type supported by current helper.
        /// </returns>
        public bool IsStartActionSupported(TutorStartActionType startActionType)
        {
            return _supportedTypes.ContainsKey(startActionType);
        }


        /// <summary>
        /// Determines whether [is deffered action supported] [the specified start action type].
        /// </summary>
        /// <param name="startActionType">Type of the start action.</param>
        /// <returns>
        /// Returns true, if this type of deffered tutorial action supported by current helper
        /// </returns>
        public bool IsDefferedActionSupported(TutorSkipActionType startActionType)
        {
            return _supportedDefferedTypes.ContainsKey(startActionType);
        }

        /// <summary>
        /// Determines whether [is skip action supported] [the specified start action type].
        /// </summary>
        /// <param name="startActionType">Type of the start action.</param>
        /// <returns>
        /// Returns true, if this type of skip tutorial action supported by current helper
        /// </returns>
        public bool IsSkipActionSupported(TutorSkipActionType startActionType)
        {
            return _supportedSkipTypes.ContainsKey(startActionType);
        }

        /// <summary>
        /// Processes the action.
        /// </summary>
        /// <param name="startActionType">Type of the start action.</param>
        /// <param name="value">The value.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        public void ProcessAction(TutorStartActionType startActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsStartActionSupported(startActionType))
            {
                return;
            }

            // Handlers must take (string, Dictionary<string, string>) or Invoke throws at runtime.
            // Exceptions from a handler arrive wrapped in TargetInvocationException.
            foreach (MethodInfo info in _supportedTypes[startActionType])
            {
                info.Invoke(this, new object[] { value, additionalParams });
            }
        }

        /// <summary>
        /// Processes the deffered action.
        /// </summary>
        /// <param name="skipActionType">Type of the skip action.</param>
        /// <param name="value">The value.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        public void ProcessDefferedAction(TutorSkipActionType skipActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsDefferedActionSupported(skipActionType))
            {
                return;
            }

            _supportedDefferedTypes[skipActionType].Invoke(this, new object[] { value, additionalParams });
        }

        /// <summary>
        /// Processes the skip action.
        /// </summary>
        /// <param name="skipActionType">Type of the skip action.</param>
        /// <param name="value">The value.</param>
        /// <param name="additionalParams">The additional parameters.</param>
        public void ProcessSkipAction(TutorSkipActionType skipActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsSkipActionSupported(skipActionType))
            {
                return;
            }

            _supportedSkipTypes[skipActionType].Invoke(this, new object[] { value, additionalParams });
        }

        //called by external code to clear handlers state before restart
        public virtual void ClearSkipEvents()
        {

        }

        //called by external code to clear handlers state before next tutorial event started
        public virtual void ClearDefferedEvents()
        {

        }

		#endregion Tutorial

		protected BaseHelper(DataCenter dataCenter)
        {
            _dataCenter = dataCenter;
            // GetType gives the concrete subclass, so attributes on derived helper methods are
            // found while the base constructor runs. Private methods declared in base classes are
            // not returned.
            Type thisType = GetType();

            // The order of GetMethods is not guaranteed, so which duplicate skip or deferred
            // handler wins, and in what order start handlers run, is unspecified.
            MethodInfo[] methods = thisType.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
            foreach (MethodInfo info in methods)
            {
                // A method may carry several attribute kinds, so one method can be registered for
                // start, skip and deferred at once.
                Attribute[] attributes = Attribute.GetCustomAttributes(info);
                foreach (Attribute attribute in attributes)
                {
                    if (attribute is ActionHandlerAttribute)
                    {
                        ActionHandlerAttribute actionHandlerAttribute = attribute as ActionHandlerAttribute;
                        if (!_supportedTypes.ContainsKey(actionHandlerAttribute.ActionType))
                        {
                            _supportedTypes.Add(actionHandlerAttribute.ActionType, new List<MethodInfo>());
                        }
                        _supportedTypes[actionHandlerAttribute.ActionType].Add(info);
                    }
                    if (attribute is SkipHandlerAttribute)
                    {
                        SkipHandlerAttribute skipHandlerAttribute = attribute as SkipHandlerAttribute;
                        if (!_supportedSkipTypes.ContainsKey(skipHandlerAttribute.ActionType))
                        {
                            _supportedSkipTypes.Add(skipHandlerAttribute.ActionType, info);
                        }
                    }
                    if (attribute is DefferedHandlerAttribute)
                    {
                        DefferedHandlerAttribute defferedHandlerAttribute = attribute as DefferedHandlerAttribute;
                        if (!_supportedDefferedTypes.ContainsKey(defferedHandlerAttribute.ActionType))
                        {
                            _supportedDefferedTypes.Add(defferedHandlerAttribute.ActionType, info);
                        }
                    }
                }
            }
        }
    }
}
