/*
 * Builds the capacity detail rows for resource-storage buildings. The generic base adds one row
 * per resource to the info list and the upgrade list built by MapItemModel, and the concrete model
 * binds it to the standard storage definitions. Info rows show current capacity plus any location
 * perk, and upgrade rows show the rise from the current level to the next.
 */
using Elravan.Common;
using Elravan.Locale;
using Elravan.Utils;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using evtedor.battle;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;

namespace Evtedor.Models
{
    public class ResStorageBaseModel<T, TLevel> : MapItemModel<T, TLevel>
        where T : ResourceStorageBaseDef where TLevel : ResourceStorageLevelDef
    {

        public ResStorageBaseModel(MapItem item, T def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
            AddDetailsInfo(list);
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);
            // Throws InvalidCastException if the next level is not a ResourceStorageLevelDef.
            AddDetailsInfo(list, (ResourceStorageLevelDef)nextLevelDef);
        }

        /// <summary>
        /// A null nextLevelDef means info mode, which walks the current capacity table and shows
        /// perks. A non-null nextLevelDef walks the next level's table and shows upgrade increases
        /// instead.
        /// </summary>
        private void AddDetailsInfo(List<ItemDetailsEntry> infos, ResourceStorageLevelDef nextLevelDef = null)
        {
            Dictionary<string, int> capacity = LevelDef.capacity;
            if (nextLevelDef != null)
            {
                capacity = nextLevelDef.capacity;
            }
            System.Func<float, string> format = (f) => Formatter.SplitNumber((long) f);
            foreach (KeyValuePair<string, int> resource in capacity)
            {
                // In info mode every key comes from the current table, so this skip only matters
                // for tables that differ between levels.
                if (!LevelDef.capacity.ContainsKey(resource.Key) && nextLevelDef == null) continue;
                int currentCapacity = !LevelDef.capacity.ContainsKey(resource.Key) ? 0 : LevelDef.capacity[resource.Key];
                long perkChange = 0;
                InfoDetailsIncreaseData upgradeIncrease = null;
                if (nextLevelDef != null)
                {
                    // Example: current 5000 and next 8000 give an increase of 3000. Zero or
                    // negative changes show no increase.
                    long increase = capacity[resource.Key] - currentCapacity;
                    if (increase > 0)
                    {
                        upgradeIncrease = format(increase);
                    }
                }
                else
                {
                    float perk = GetPerkValue(resource.Key);
                    if (perk > 0)
                    {
                        // Example: capacity 5000 with a perk of 0.15 gives 750. The value is
                        // rounded before the cast to long.
                        perkChange = (long) System.Math.Round(currentCapacity*perk);
                        upgradeIncrease = new SkillIncreaseData(format(perkChange), perkChange, new Dictionary<string, float>(), format);
                    }
                }
                infos.Add(new ItemDetailsEntry(Locale.TryGet("capacity"), resource.Key, Formatter.SplitNumber(currentCapacity), GetHint(), upgradeIncrease));
            }
        }

        /// <summary>
        /// Compares exact runtime types, so a definition of any other storage type, including a
        /// derived one, gets a perk of 0.
        /// </summary>
        private float GetPerkValue(string resource)
        {
            float perk = 0;
            if (Def.GetType() == typeof(ResourceStorageDef))
            {
                perk = _mapItemLocation.GetPerksValue("BuildingStore", resource);
            }

            return perk;
        }

        /// <summary>
        /// Virtual so other storage models can supply a different tooltip.
        /// </summary>
        protected virtual string GetHint()
        {
            return Locale.TryGet("tooltip_storage_capacity");
        }
    }

    public class ResStorageModel : ResStorageBaseModel<ResourceStorageDef, ResourceStorageLevelDef>
    {

        public ResStorageModel(MapItem item, ResourceStorageDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }
    }
}
