using System;

namespace Elravan.Common
{
    /// <summary>
    /// The game's clock: Unix time in seconds.
    /// </summary>
    public class TimeProvider
    {
        public long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
    }
}
