// Stand-in for CUDLR's Console, the remote debug console served over HTTP from the device: no
// console is served. It is fed from the log callback, so the lines are in the log already; writing
// them back would call the callback again without end.
using UnityEngine;

namespace CUDLR
{
    public static class Console
    {
        public static void LogCallback(string logString, string stackTrace, LogType type)
        {
        }
    }
}
