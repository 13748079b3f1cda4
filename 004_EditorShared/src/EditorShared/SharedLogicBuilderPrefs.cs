/*
 * Keeps a server path in a static field, loading it once from a JSON file next to the Unity
 * project and writing it back only when Save is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using JsonFx.Json;
using UnityEngine;

namespace EditorShared
{
    public static class SharedLogicBuilderPrefs
    {
        private const string _serverPathPrefsKey = "serverPath";

        static SharedLogicBuilderPrefs()
        {
            _serverPath = string.Empty;

            // The parent of Application.dataPath is the project root, so the file sits in its
            // SharedLogic subfolder.
            _prefsFilePath = new DirectoryInfo(Application.dataPath).Parent.FullName + "/SharedLogic/prefs.json";
            if (!File.Exists(_prefsFilePath))
                return;
            
            var jsonString = File.ReadAllText(_prefsFilePath);
            var options = JsonReader.Deserialize<Dictionary<string, object>>(jsonString);
            if (options == null)
                return;

            // A missing key leaves the path empty, and a non-string value makes the cast throw.
            _serverPath = !options.ContainsKey(_serverPathPrefsKey) ? string.Empty : (string) options[_serverPathPrefsKey];
        }

        private static string _serverPath;

        public static string ServerPath
        {
            get { return _serverPath; }
            set { _serverPath = value; }
        }

        private static readonly string _prefsFilePath;

        public static void Save()
        {
            // FileMode.Create overwrites any existing file, so only the server path key survives,
            // and a missing SharedLogic folder makes this throw.
            using(var stream = new FileStream(_prefsFilePath, FileMode.Create, FileAccess.Write))
            {
                var options = new Dictionary<string, object>();

                options[_serverPathPrefsKey] = _serverPath;

                var jsonString = JsonWriter.Serialize(options);
                var bytes = Encoding.UTF8.GetBytes(jsonString);
                stream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
