using DeltaDNA;
using Evtedor.Configuration;
using UnityEngine;

namespace Evtedor.Statistic
{
    /// <summary>
    /// The game's progress and error statistics, recorded as DeltaDNA events unless DeltaDNA is
    /// turned off in the settings.
    /// </summary>
    public static class StatisticSystem
    {
        public enum ProgressEventStatus
        {
            Start,
            Complete,
            Fail
        }

        /// <summary>
        /// A step of the player's progress, named by up to three levels: "Tutorial", stage...
        /// </summary>
        public static void ProgressEvent(ProgressEventStatus status, string progression01, string progression02 = null, string progression03 = null)
        {
            var gameEvent = new GameEvent("progression");
            gameEvent.AddParam("status", status.ToString())
                .AddParam("progression01", progression01);
            if (progression02 != null)
            {
                gameEvent.AddParam("progression02", progression02);
            }
            if (progression03 != null)
            {
                gameEvent.AddParam("progression03", progression03);
            }
            Record(gameEvent);
        }

        /// <summary>
        /// Called from the log handler: it must not log itself.
        /// </summary>
        public static void ErrorEvent(LogType type, string message, string stackTrace)
        {
            var gameEvent = new GameEvent("error");
            gameEvent.AddParam("severity", type.ToString())
                .AddParam("message", message)
                .AddParam("stackTrace", stackTrace);
            Record(gameEvent);
        }

        private static void Record(GameEvent gameEvent)
        {
            if (Config.Instance == null || Config.Instance.DeltaDnaDisabled)
            {
                return;
            }
            Singleton<DDNA>.Instance.RecordEvent(gameEvent);
        }
    }
}
