namespace Elravan.Common
{
    /// <summary>
    /// How a TaskQueue starts its tasks and what an error does to the rest.
    /// </summary>
    public enum TaskQueueMode
    {
        /// <summary>
        /// Up to the thread limit at once; every task is tried once, a failed one is reported
        /// through Error and the others go on, and Complete comes when none is left.
        /// </summary>
        ParallelOnce,

        /// <summary>
        /// As ParallelOnce, but tasks are started only from the main thread's update, one frame
        /// after the slot freed, and the first error stops the queue.
        /// </summary>
        OnlyMain,

        /// <summary>
        /// One task at a time in order, the next started when the one before completes; the
        /// first error stops the queue and the tasks after it are not run.
        /// </summary>
        Sequential
    }
}
