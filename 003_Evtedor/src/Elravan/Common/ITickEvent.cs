using System;

namespace Elravan.Common
{
    /// <summary>
    /// A moment on the game clock (milliseconds) that a TickScheduler calls Complete at;
    /// Dispose takes it off the scheduler.
    /// </summary>
    public interface ITickEvent : IDisposable
    {
        event Action Complete;

        double ExpiresAt { get; }
    }
}
