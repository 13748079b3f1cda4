// Stand-in for Unity's UnityEngine.Debug: writes to standard output and reaches the log callbacks.
namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Write(message, string.Empty, LogType.Log);
        }

        public static void LogWarning(object message)
        {
            Application.Write(message, string.Empty, LogType.Warning);
        }

        public static void LogError(object message)
        {
            Application.Write(message, string.Empty, LogType.Error);
        }

        /// <summary>
        /// Draws nothing; Unity draws the line in the editor's Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }

        public static void LogException(System.Exception exception)
        {
            Application.Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception);
        }
    }
}
