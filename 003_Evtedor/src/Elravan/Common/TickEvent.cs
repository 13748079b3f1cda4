/*
 * A scheduled event tied to one TickScheduler. Fire, internal to the assembly, runs the Complete
 * handlers if any are attached. Dispose removes the event from its scheduler and clears the
 * handlers, so a later Fire does nothing.
 */
using System;

namespace Elravan.Common
{
    /// <summary>
    /// An event a TickScheduler holds until its time has come.
    /// </summary>
    internal class TickEvent : ITickEvent
    {
        private readonly TickScheduler _scheduler;

        public TickEvent(TickScheduler scheduler, double expiresAt)
        {
            _scheduler = scheduler;
            ExpiresAt = expiresAt;
        }

        public event Action Complete;

        public double ExpiresAt { get; private set; }

        internal void Fire()
        {
            if (Complete != null)
            {
                Complete();
            }
        }

        public void Dispose()
        {
            _scheduler.Remove(this);
            Complete = null;
        }
    }
}
