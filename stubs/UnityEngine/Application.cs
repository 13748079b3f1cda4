// Stand-in for Unity's UnityEngine.Application: paths under this machine's folders, log callbacks,
// the platform (Android), LoadLevel (the host's start scene again) and Quit (recorded for the host).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static LogCallback _logCallback;

        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Assets"); }
        }

        public static string persistentDataPath
        {
            get { return EngineHost.DataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Evtedor"); }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static bool isEditor
        {
            get { return false; }
        }

        // The game is a mobile game: it runs as its Android build would.
        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        public static int loadedLevel { get; private set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            EngineHost.LoadLevel();
        }

        public static void LoadLevel(string name)
        {
            // The name is ignored and level 0 loads; Unity loads the scene of that name.
            LoadLevel(0);
        }

        /// <summary>
        /// Does nothing here; Unity opens the URL in the device's browser.
        /// </summary>
        public static void OpenURL(string url)
        {
        }

        public static void Quit()
        {
            // Only sets a flag for the host to read; Unity's player would exit.
            EngineHost.QuitRequested = true;
        }

        public static void RegisterLogCallback(LogCallback handler)
        {
            _logCallback = handler;
        }

        internal static void Write(object message, string stackTrace, LogType type)
        {
            var text = message == null ? "Null" : message.ToString();
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            if (type == LogType.Exception && !string.IsNullOrEmpty(stackTrace))
                Console.Error.WriteLine(stackTrace);
            if (_logCallback != null)
                _logCallback(text, stackTrace ?? string.Empty, type);
        }
    }
}
