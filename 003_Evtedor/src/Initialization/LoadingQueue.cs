/*
 * Tracks the weighted progress of a task queue. Add records each task and subscribes to its
 * Complete before handing it to the base queue. A finished task moves into _done and unsubscribes.
 * Progress weighs each task by Weight: a done task counts in full, and a running one counts by its
 * own reported progress.
 */
using System.Collections.Generic;
using Elravan.Common;

namespace Evtedor.Initialization
{
    /// <summary>
    /// A queue of loading tasks whose progress is the share of their weights done, a running
    /// task counting with the progress it reports.
    /// </summary>
    public class LoadingQueue : TaskQueue<ILoadingTask>
    {
        private readonly List<ILoadingTask> _tasks = new List<ILoadingTask>();
        /// <summary>
        /// Filled only by Complete, so a task that failed with an error never counts as done.
        /// </summary>
        private readonly HashSet<ILoadingTask> _done = new HashSet<ILoadingTask>();

        public LoadingQueue(int maxThreads, bool byPriority, TaskQueueMode mode) : base(maxThreads, byPriority, mode)
        {
        }

        public override ILoadingTask Add(ILoadingTask task)
        {
            _tasks.Add(task);
            task.Complete += OnTaskDone;
            return base.Add(task);
        }

        public float Progress
        {
            get
            {
                float total = 0;
                float done = 0;
                foreach (var task in _tasks)
                {
                    total += task.Weight;
                    if (_done.Contains(task))
                    {
                        done += task.Weight;
                    }
                    else if (task.Progress > 0)
                    {
                        done += task.Weight * task.Progress;
                    }
                }
                // With weights 1 and 3, the first done and the second at 0.5, the result is (1 +
                // 1.5) / 4 = 0.625. An empty queue reports 1.
                return total > 0 ? done / total : 1f;
            }
        }

        private void OnTaskDone(ILoadingTask task)
        {
            // Unsubscribing keeps a repeated Complete from the same task from being handled again.
            task.Complete -= OnTaskDone;
            _done.Add(task);
        }
    }
}
