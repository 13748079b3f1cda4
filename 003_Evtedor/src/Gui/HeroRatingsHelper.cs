/*
 * Turns hero stats into localized descriptions and UI colors. Speed and range values fall into
 * five buckets, with lower borders every 200 units, each mapped to a localized word. Skill types
 * map to fixed colors, and a squad speed ratio maps to ahead, behind or center.
 */
using System.Collections.Generic;
using Elravan.Locale;
using UnityEngine;

namespace Evtedor.Gui
{
	public static class HeroRatingsHelper
	{
		#region Private static fields

		private static readonly Dictionary<string, Color> _skillTypes = new Dictionary<string, Color>
		{
			{"attack", new Color(0.6f, 0.3f, 0.3f)},
			{"support", new Color(0.2f, 0.5f, 0f)},
			{"defense", new Color(0.4f, 0.55f , 0.6f)}
		};

		/// <summary>
		/// Lower borders of each bucket; the key 0 must stay present, because GetDescByValue starts
		/// from it.
		/// </summary>
		private static readonly Dictionary<int, string> _speedValues = new Dictionary<int, string>
		{
			{ 0, "value_description_very_small" },
			{ 200, "value_description_small" },
			{ 400, "value_description_medium" },
			{ 600, "value_description_high" },
			{ 800, "value_description_very_high" }
		};

		private static readonly Dictionary<int, string> _rangeValues = new Dictionary<int, string>
		{
			{ 0, "value_description_very_small" },
			{ 200, "value_description_small" },
			{ 400, "value_description_medium" },
			{ 600, "value_description_high" },
			{ 800, "value_description_very_high" }
		};

		#endregion

		#region Public methods

		public static string GetMoveSpeedDescription(int speed)
		{
			return GetDescByValue(_speedValues, speed);
		}

		public static string GetAttackRangeDescription(int range)
		{
			return GetDescByValue(_rangeValues, range);
		}

		public static Color GetColorBySkillType(string type)
		{
			// Only "attack", "support" and "defense" are known; any other type throws
			// KeyNotFoundException.
			return _skillTypes[type];
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Walks the borders in the order the dictionary enumerates them and keeps the last one not
		/// above the value, stopping at the first border above it. For example, 450 passes 0, 200
		/// and 400 and stops at 600, giving "value_description_medium". A negative value keeps the
		/// 0 entry, and 1000 keeps the 800 entry.
		/// </summary>
		private static string GetDescByValue(Dictionary<int, string> values, int value)
		{
			var description = values[0];
			foreach (var border in values.Keys)
			{
				if (value >= border)
				{
					description = values[border];
				}
				else
				{
					break;
				}
			}

			return Locale.TryGet(description);
		}
        #endregion

        /// <summary>
        /// A ratio of 1 is neutral: 1.2 gives ahead, 0.8 gives behind, and exactly 1 gives center.
        /// </summary>
        public static string GetSquadPosition(double squadSpeedPercent)
        {
            if (squadSpeedPercent > 1)
            {
                return Locale.TryGet("squad_position_ahead");
            }
            if (squadSpeedPercent < 1)
            {
                return Locale.TryGet("squad_position_behind");
            }

            return Locale.TryGet("squad_position_center");
        }
    }
}
