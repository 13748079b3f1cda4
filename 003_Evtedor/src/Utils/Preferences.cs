using System.Collections.Generic;
using Evtedor.Models;
using JsonFx.Json;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// What the game keeps on the device between sessions, in PlayerPrefs; structured values are
    /// kept as JSON.
    /// </summary>
    public static class Preferences
    {
        public static string MuteStatuses
        {
            get { return PlayerPrefs.GetString("MuteStatuses", string.Empty); }
            set { SetString("MuteStatuses", value); }
        }

        public static string MarketData
        {
            get { return PlayerPrefs.GetString("MarketData", string.Empty); }
            set { SetString("MarketData", value); }
        }

        /// <summary>
        /// Null when nothing has been saved.
        /// </summary>
        public static Dictionary<string, HeroModel.HeroLocalData> LocalHeroesData
        {
            get
            {
                string json = PlayerPrefs.GetString("LocalHeroesData", string.Empty);
                return string.IsNullOrEmpty(json) ? null : JsonReader.Deserialize<Dictionary<string, HeroModel.HeroLocalData>>(json);
            }
            set { SetString("LocalHeroesData", JsonWriter.Serialize(value)); }
        }

        public static int RateUsShowTimes
        {
            get { return PlayerPrefs.GetInt("RateUsShowTimes", 0); }
            set
            {
                PlayerPrefs.SetInt("RateUsShowTimes", value);
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Milliseconds; kept as text, since PlayerPrefs holds only 32-bit numbers.
        /// </summary>
        public static long LastRateUsShowTime
        {
            get
            {
                long time;
                return long.TryParse(PlayerPrefs.GetString("LastRateUsShowTime", "0"), out time) ? time : 0;
            }
            set { SetString("LastRateUsShowTime", value.ToString()); }
        }

        private static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
            PlayerPrefs.Save();
        }
    }
}
