// Stand-in for Unity's UnityEngine.PlayerPrefs: values kept in a JSON file under the user's local
// application data, as Unity keeps them on the device.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static Dictionary<string, JToken> _values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); }
        }

        private static Dictionary<string, JToken> Values
        {
            get
            {
                if (_values == null)
                    _values = File.Exists(FilePath)
                        ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, JToken>();
                return _values;
            }
        }

        public static string GetString(string key, string defaultValue = "")
        {
            JToken value;
            return Values.TryGetValue(key, out value) && value.Type == JTokenType.String ? (string) value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            JToken value;
            return Values.TryGetValue(key, out value) && value.Type == JTokenType.Integer ? (int) value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = new JValue(value);
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = new JValue(value);
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = new JValue(value);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void DeleteAll()
        {
            Values.Clear();
        }

        /// <summary>
        /// Values reach the file only through this call, whereas Unity also writes them when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values));
        }
    }
}
