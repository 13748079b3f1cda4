/*
 * Gives a resource-generator building its actions and its detail rows. Collect and the storage
 * check hand off to the shared logic, and the small getters read the current level's rate and
 * capacity tables. The info rows combine those base values with two kinds of bonus: hero skills,
 * keyed by resource, and location perks. The upgrade rows compare the current level with the next.
 */
using Elravan.Common;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor;
using evtedor.battle;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Models
{
    public class ResGeneratorModel : MapItemModel<ResGeneratorDef, ResGeneratorLevelDef>
    {
        public ResGeneratorModel(MapItem item, ResGeneratorDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        public void Collect()
        {
            _sharedLogic.Commands.CollectResource(ItemId);
        }

        /// <summary>
        /// Only the first capacity entry's resource is checked, with an amount of 1. If the level's
        /// capacity table is empty, First throws InvalidOperationException.
        /// </summary>
        public bool IsStorageFilled()
        {
            KeyValuePair<string, int> resource = LevelDef.capacity.First(pair => true);
            return _sharedLogic.Queries.IsStorageFilledFor(resource.Key, 1);
        }

        /// <summary>
        /// Takes the first rate entry's key, or null when the rate table is empty.
        /// </summary>
        public string GetResType()
        {
            return LevelDef.rate.Select(resource => resource.Key).FirstOrDefault();
        }

        /// <summary>
        /// Appending 0 lets Max work on an empty table and keeps the result from going below 0.
        /// </summary>
        public int GetMaxRate()
        {
            return LevelDef.rate.Select(rate => rate.Value).Concat(new[] { 0 }).Max();
        }

        public int GetMaxCapacity()
        {
            return LevelDef.capacity.Select(capacity => capacity.Value).Concat(new[] { 0 }).Max();
        }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
           AddDetailsInfo(list, clanStats);
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);
            AddNextLevelDetailsInfo(list, (ResGeneratorLevelDef)nextLevelDef);
        }

        /// <summary>
        /// Adds up hero skill bonuses per produced resource, then emits one capacity row per
        /// capacity resource and one rate row per rate resource. Only heroes on the current map
        /// that are placed on an item, and whose skill has a generator increase, take part.
        /// </summary>
        private void AddDetailsInfo(List<ItemDetailsEntry> infos, MapObjectStats clanStats)
        {
            Dictionary<string, float> skillInc = new Dictionary<string, float>();
            Dictionary<string, float> inc = new Dictionary<string, float>();
            foreach (Hero hero in _sharedLogic.Data.self.heroes.Values)
            {
                if (hero.mapId != _sharedLogic.Data.map.id || hero.mapItemId == null) continue;
                HeroDef heroDef = _sharedLogic.Defs.heroes[hero.heroId];
                string skillId = heroDef.skillId;
                RewardIncreaseSkillDef incDef = _sharedLogic.Defs.heroSkills[skillId].effect.resGenIncrease;
                if (incDef == null) continue;
                float incValue = 0;
                foreach(string res in LevelDef.rate.Keys) {
                    // A null resourceId on the skill means the bonus applies to every resource
                    // this generator produces.
                    if (incDef.resourceId != null && incDef.resourceId != res) continue;
                    // The skill's power is computed from the hero's fusion counter, which counts
                    // as 0 when absent.
                    int result = hero.fusionCounter ?? 0;
                    incValue = (float)_sharedLogic.Queries.CalculateSkillPower(skillId, result);
                    if (!inc.ContainsKey(res))
                    {
                        inc[res] = incValue;
                    }
                    else
                    {
                        inc[res] += incValue;
                    }
                }
                // Holds the power from the last matching resource. A hero lands in the per-hero
                // breakdown only when it is positive, and Add throws if two contributing heroes
                // share a name.
                if (incValue > 0)
                {
                    skillInc.Add(heroDef.name, incValue);
                }
            }
            // The cast to long truncates, so a bonus of 99.9 shows as 99.
            Func<float, string> format = (f) => Formatter.SplitNumber((long) f);
            foreach (string res in LevelDef.capacity.Keys)
            {
                int capacity = LevelDef.capacity[res];
                InfoDetailsIncreaseData skillChange = null;
                // The bonus keys come from the rate table, so a capacity resource that is not also
                // produced gets no skill increase. Example: capacity 1000 with a summed skill
                // value of 0.1 shows an increase of 100.
                if (inc.ContainsKey(res))
                {
                    skillChange = new SkillIncreaseData(format((long)(inc[res] * LevelDef.capacity[res])), 0, skillInc.ToDictionary(skill => skill.Key, skill => LevelDef.capacity[res] * skill.Value), format);
                }
                infos.Add(new ItemDetailsEntry(Locale.TryGet("generator_capacity"), res, Formatter.SplitNumber(capacity), Locale.TryGet("tooltip_generator_capacity"), skillChange));
            }

            bool isPrimaryOwnedMap = _sharedLogic.Queries.IsPrimaryOwnedMap();
            foreach (string res in LevelDef.rate.Keys)
            {
                // Picks the perk: the building perk on the primary owned map, the mine perk on
                // another map the player owns, and 0 anywhere else.
                float perk = isPrimaryOwnedMap ? _mapItemLocation.GetPerksValue("BuildingProduce", res) : 
                    _sharedLogic.Data.map.owner == _sharedLogic.Data.self.userId ? _mapItemLocation.GetPerksValue("MineProduce", res) : 0;
                int rate = LevelDef.rate[res];
                InfoDetailsIncreaseData perkChange = null;
                float incSkill = 0;
                inc.TryGetValue(res, out incSkill);
                // Example: rate 200, skill 0.1 and perk 0.05 give (0.1 + 0.05) * 200 = 30.
                // TryGetValue leaves the skill part at 0 for a resource no hero boosts.
                float incSum = (incSkill + perk) * rate;
                if (incSum > 0)
                {
                    perkChange = new SkillIncreaseData(format(incSum), perk * rate, skillInc.ToDictionary(skill => skill.Key, skill => skill.Value * rate), format);
                }
                infos.Add(new ItemDetailsEntry(string.Format(Locale.TryGet("formatted_rate"), Locale.TryGet(res)), res, Formatter.SplitNumber(rate), Locale.TryGet("tooltip_resource_rate"), perkChange));
            }
        }

        /// <summary>
        /// Capacity rows follow the next level's keys, with 0 for a resource the current level
        /// lacks, and always show the difference, even when it is zero or negative. Rate rows
        /// follow the current level's keys, so a resource produced only from the next level on gets
        /// no row, and the increase is shown only when positive. Example: rate 200 rising to 250
        /// shows +50.
        /// </summary>
        private void AddNextLevelDetailsInfo(List<ItemDetailsEntry> infos, ResGeneratorLevelDef nextLevelDef)
        {
            Dictionary<string, int> nextLevelCapacity = nextLevelDef.capacity;
            foreach (string res in nextLevelCapacity.Keys)
            {
                int currentCapacity = !LevelDef.capacity.ContainsKey(res) ? 0 : LevelDef.capacity[res];
                string upgradeIncrease = Formatter.SplitNumber(nextLevelCapacity[res] - currentCapacity);
                infos.Add(new ItemDetailsEntry(Locale.TryGet("generator_capacity"), res, Formatter.SplitNumber(currentCapacity), Locale.TryGet("tooltip_generator_capacity"), upgradeIncrease));
            }
            Dictionary<string, int> nextLevelRate = nextLevelDef.rate;
            foreach (KeyValuePair<string, int> resource in LevelDef.rate)
            {
                int increase = 0;
                if (nextLevelRate.ContainsKey(resource.Key))
                {
                    increase = nextLevelRate[resource.Key] - resource.Value;
                }
                infos.Add(new ItemDetailsEntry(string.Format(Locale.TryGet("formatted_rate"), Locale.TryGet(resource.Key)), resource.Key, Formatter.SplitNumber(resource.Value), Locale.TryGet("tooltip_resource_rate"), increase > 0 ? Formatter.SplitNumber(increase) : null));
            }
        }
    }
}
