using System;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// Writes the shared logic's traces to the game's log.
    /// </summary>
    public static class Tracer
    {
        /// <summary>
        /// A trace never breaks its caller: a failure to write it is dropped.
        /// </summary>
        public static void SafeLog(string message)
        {
            try
            {
                Debug.Log(message);
            }
            catch (Exception)
            {
            }
        }
    }
}
