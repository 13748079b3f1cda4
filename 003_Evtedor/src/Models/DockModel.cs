/*
 * Models a dock building on the map that lists one capacity row per resource in its info and
 * upgrade details. It also offers helpers that check clan membership and the presence of a clan
 * map, and that switch to the clan's carrier view. One routine serves both lists: with no next
 * level, it walks the current capacities and attaches any perk bonus; with a next level, it walks
 * that level's capacities and attaches the per-resource gain.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using evtedor.battle;
using evtedor.battle.skills;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Models
{
    public class DockModel : MapItemModel<DockDef, DockLevelDef>
    {
        public DockModel(
            MapItem item,
            DockDef def,
            Evtedor.SharedLogic.ISharedLogic sharedLogic,
            Elravan.Common.ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public override bool IsBeyondMap { get { return true; } }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
            AddDetailsInfo(list, null);
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);
            AddDetailsInfo(list, (DockLevelDef)nextLevelDef);
        }

        private void AddDetailsInfo(List<ItemDetailsEntry> infos, DockLevelDef nextLevelDef)
        {
            // In upgrade mode the next level's keys are walked, so a resource first gained at the
            // next level still gets a row.
            var resourceCapacities = LevelDef.capacity;
            if (nextLevelDef != null)
                resourceCapacities = nextLevelDef.capacity;

            Func<float, string> valueGetter = (float f) => Formatter.SplitNumber((long) f);
            foreach (var header in resourceCapacities)
            {
                if (!LevelDef.capacity.ContainsKey(header.Key) && nextLevelDef == null)
                    continue;
                // A resource absent from the current level counts as 0. For example, oil first
                // appearing at 500 shows 0 with an increase of 500.
                var headerValue = !LevelDef.capacity.ContainsKey(header.Key) ? 0 : LevelDef.capacity[header.Key];

                long increaseValue = 0L;
                InfoDetailsIncreaseData increaseData = null;
                if (nextLevelDef != null)
                {
                    // For example, wood going from 1000 to 1500 gives a diff of 500, shown through
                    // the same number splitter as the value.
                    var valueDiff = (int)resourceCapacities[header.Key] - headerValue;
                    if (valueDiff > 0)
                        increaseData = valueGetter(valueDiff);
                }
                else
                {
                    var increase = GetPerkValue(header.Key);
                    if (increase > 0f)
                    {
                        // The perk value acts as a fraction of the current capacity, rounded to
                        // the nearest whole number. For example, 1000 at 0.15 gives 150.
                        increaseValue = (long)Math.Round(headerValue*increase);
                        increaseData = new SkillIncreaseData(valueGetter(increaseValue), increaseValue, new Dictionary<string, float>(), valueGetter);
                    }
                }

                infos.Add(new ItemDetailsEntry(Locale.TryGet("capacity"), header.Key, Formatter.SplitNumber(headerValue), Locale.TryGet("tooltip_boat_capacity"), increaseData));
            }
        }

        private float GetPerkValue(string resource)
        {
            return 0f;
        }

        public override MapObjectStats ApplySkill(BuildingBoost skill, int power)
        {
            return null;
        }

        public bool IsInClan()
        {
            return _sharedLogic.Clan != null;
        }

        public bool HasCarrier()
        {
            // A carrier exists only when the player is in a clan and that clan has a map.
            return _sharedLogic.Clan != null && _sharedLogic.Clan.map != null;
        }

        public void GoToCarrier()
        {
            // Without a clan there is no carrier to go to, so only an error is logged.
            if (IsInClan())
                GameStateManager.GoToOurCarrier();
            else
                Debug.LogError("No clan - no carrier :(");
        }
    }
}
