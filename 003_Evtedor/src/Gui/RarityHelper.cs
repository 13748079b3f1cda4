/*
 * Maps rarity ids to colors, localized names and a sort order. All three public methods read one
 * table keyed by rarity id.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using UnityEngine;

namespace Evtedor.Gui
{
    public static class RarityHelper
    {
        #region Inner types

        private class RarityEntry
        {
            public RarityEntry(Color rarityColor, string rarityNameKey)
            {
                RarityColor = rarityColor;
                RarityNameKey = rarityNameKey;
            }

            public Color RarityColor { get; private set; }
            public string RarityNameKey { get; private set; }
        }

        #endregion

        #region Private static fields

        /// <summary>
        /// The order of these entries, as the dictionary enumerates them, defines the rank Compare
        /// uses: common, uncommon, rare, epic.
        /// </summary>
        private static readonly Dictionary<string, RarityEntry> _rarityEntries = new Dictionary<string, RarityEntry>
        {
            {"common", new RarityEntry(Color.gray, "rarity_common_name")},
            {"uncommon", new RarityEntry(new Color(0.2f, 0.5f, 0f), "rarity_uncommon_name")},
            {"rare", new RarityEntry(new Color(0.1f, 0.3f, 0.5f), "rarity_rare_name")},
            {"epic", new RarityEntry(new Color(0.45f, 0.3f, 0.55f), "rarity_epic_name")}
        };

        #endregion

        #region Public methods
        /// <summary>
        /// Ranks each id by its position in the key list. Comparing "rare" with "common" compares 2
        /// against 0, giving a positive result. An unknown id has position -1 and ranks below
        /// common.
        /// </summary>
        public static int Compare(string rarityL, string rarityR)
        {
            var keys = _rarityEntries.Keys.ToList();
            return keys.IndexOf(rarityL).CompareTo(keys.IndexOf(rarityR));
        }

        public static Color GetColorByRarity(string rarity)
        {
            // An unknown id throws KeyNotFoundException, here and in GetRarityName.
            return _rarityEntries[rarity].RarityColor;
        }

        public static string GetRarityName(string rarity)
        {
            return Locale.TryGet(_rarityEntries[rarity].RarityNameKey);
        }
        #endregion

   }
}
