using System;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// Conversions the views share: map coordinates (the grid's x/y is the ground's x/z), times
    /// in milliseconds to text, unix times, hex colours, and unit stats to their locale keys.
    /// </summary>
    public static class Converter
    {
        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static Vector2 VectorToVector2(lanvetor.evtedor.vector.Vector vector)
        {
            return new Vector2(vector.x, vector.y);
        }

        public static Vector3 Vector2ToVector3(Vector2 vector)
        {
            return new Vector3(vector.x, 0f, vector.y);
        }

        public static Vector2 Vector3ToVector2(this Vector3 vector)
        {
            return new Vector2(vector.x, vector.z);
        }

        public static evtedor.battle.Vec2f Vector2ToVec2f(this Vector2 vector)
        {
            return new evtedor.battle.Vec2f(vector.x, vector.y);
        }

        /// <summary>
        /// "mm:ss", with hours ("hh:mm:ss") and days ("1d hh:mm:ss") in front when there are any
        /// or when they are not to be left out. 3,723,000 ms gives "01:02:03".
        /// </summary>
        public static string MsToFormatedString(long ms, bool omitZeroDays = true, bool omitZeroHours = true)
        {
            TimeSpan time = TimeSpan.FromMilliseconds(Math.Max(0, ms));
            var text = new StringBuilder();
            int days = (int)time.TotalDays;
            if (days > 0 || !omitZeroDays)
            {
                text.Append(days).Append("d ");
            }
            if (days > 0 || time.Hours > 0 || !omitZeroHours)
            {
                text.Append(time.Hours.ToString("00")).Append(':');
            }
            text.Append(time.Minutes.ToString("00")).Append(':').Append(time.Seconds.ToString("00"));
            return text.ToString();
        }

        /// <summary>The largest whole unit only: "2d", "5h", "12m" or "30s".</summary>
        public static string MsToFormatedStringShort(long ms)
        {
            TimeSpan time = TimeSpan.FromMilliseconds(Math.Max(0, ms));
            if (time.TotalDays >= 1)
            {
                return (int)time.TotalDays + "d";
            }
            if (time.TotalHours >= 1)
            {
                return (int)time.TotalHours + "h";
            }
            if (time.TotalMinutes >= 1)
            {
                return (int)time.TotalMinutes + "m";
            }
            return (int)time.TotalSeconds + "s";
        }

        public static DateTime GetDateTimeFromUnixTime(long ms)
        {
            return UnixEpoch.AddMilliseconds(ms);
        }

        public static long GetUnixTimeFromDateTime(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - UnixEpoch).TotalMilliseconds;
        }

        /// <summary>Monday 00:00 (UTC) of the current week.</summary>
        public static DateTime GetStartOfWeekDateTime()
        {
            DateTime today = DateTime.UtcNow.Date;
            int sinceMonday = ((int)today.DayOfWeek + 6) % 7;
            return DateTime.SpecifyKind(today.AddDays(-sinceMonday), DateTimeKind.Utc);
        }

        /// <summary>0xRRGGBB to an opaque colour.</summary>
        public static Color HexToColor(int hex)
        {
            return new Color(((hex >> 16) & 0xFF) / 255f, ((hex >> 8) & 0xFF) / 255f, (hex & 0xFF) / 255f, 1f);
        }

        /// <summary>"RRGGBB" or "#RRGGBB" to an opaque colour.</summary>
        public static Color HexToColor(string hex)
        {
            return HexToColor(int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
        }

        /// <summary>The locale key of a unit's speed: slow under 2, fast from 4.</summary>
        public static string SpeedToString(int speed)
        {
            return speed < 2 ? "speed_slow" : speed < 4 ? "speed_medium" : "speed_fast";
        }

        /// <summary>The locale key of an attack range: melee up to 1, long from 5.</summary>
        public static string AttackRangeToString(int range)
        {
            return range <= 1 ? "range_melee" : range < 5 ? "range_medium" : "range_long";
        }
    }
}
