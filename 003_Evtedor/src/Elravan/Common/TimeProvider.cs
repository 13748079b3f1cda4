using System;

namespace Elravan.Common
{
    /// <summary>
    /// The game's clock: Unix time in milliseconds, the unit of the shared logic's times.
    /// </summary>
    public class TimeProvider
    {
        public long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
