/*
 * Adds a builder-count row to the details lists that the base map-item model fills for the info
 * and upgrade views. Both rows show the current level's maxBuilders, and the upgrade row also
 * carries the gain when the next level raises it.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using Evtedor.Gui.Data;
using evtedor.battle;
using Evtedor.Models;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models {

    public class BuildersBaseModel : MapItemModel<BuildersBaseDef, BuildersBaseLevelDef> {

        public BuildersBaseModel(MapItem item, BuildersBaseDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler,
            ObstaclesController obstaclesController, DataCenter dataCenter)
            : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter) {
            }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list,
            List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats) {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);

            list.Add(new ItemDetailsEntry(Locale.TryGet("builders"), "builders", LevelDef.maxBuilders.ToString(), Locale.TryGet("tooltip_builders_count")));
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef) {
            base.AddUpgradeDetailsItems(list, nextLevelDef);

            InfoDetailsIncreaseData increaseData = null;
            // Casts nextLevelDef to BuildersBaseLevelDef, which throws for any other level def.
            // Example: current 2 and next 3 give 1, shown as "1"; a difference of 0 or less leaves
            // increaseData null.
            int diffBuilders = ((BuildersBaseLevelDef)nextLevelDef).maxBuilders - LevelDef.maxBuilders;
            if (diffBuilders > 0)
                increaseData = diffBuilders.ToString();
            
            list.Add(new ItemDetailsEntry(Locale.TryGet("builders"), "builders", LevelDef.maxBuilders.ToString(), Locale.TryGet("tooltip_builders_count"), increaseData));
        }
    }
}
