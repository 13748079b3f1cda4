// Stand-in for GameAnalytics' GA_Debug, which would send the game's log errors to GameAnalytics:
// nothing is sent. It is fed from the log callback, so the lines are in the log already; writing
// them back would call the callback again without end.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GA_Debug
    {
        public static void HandleLog(string logString, string stackTrace, LogType type)
        {
        }
    }
}
