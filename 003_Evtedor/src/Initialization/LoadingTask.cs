/*
 * Holds what loading tasks share. A subclass implements Start and ends it by calling OnComplete or
 * OnError, which raise the Complete or Error callback if one is set. By default a task has weight
 * 1, reports no progress (-1) and has no loading text.
 */
using System;

namespace Evtedor.Initialization
{
    /// <summary>
    /// What the start's loading tasks share: one end, reported once through Complete or Error.
    /// </summary>
    public abstract class LoadingTask : ILoadingTask
    {
        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Priority { get; protected set; }
        public virtual int Weight
        {
            get { return 1; }
        }
        public string ErrorMsg { get; private set; }
        public abstract string ErrorCode { get; }
        public virtual float Progress
        {
            // -1 means no progress is reported. LoadingQueue counts only values above 0.
            get { return -1f; }
        }
        public virtual string LoadingText
        {
            get { return null; }
        }

        public abstract void Start();

        public virtual void Stop()
        {
        }

        protected void OnComplete()
        {
            if (Complete != null)
            {
                Complete(this);
            }
        }

        protected void OnError(string message)
        {
            // ErrorMsg is set before Error is raised, so a handler can already read it.
            ErrorMsg = message;
            if (Error != null)
            {
                Error(this);
            }
        }
    }
}
