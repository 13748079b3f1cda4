/*
 * Adds a protection-percentage row to the info and upgrade detail lists of a resource-storage map
 * item, and supplies the capacity tooltip as its hint. Each override lets the base class fill its
 * rows first and then appends the protection row after them.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Locale;
using evtedor.battle;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class SafeBoxModel : ResStorageBaseModel<SafeBoxDef, SafeBoxLevelDef>
    {
        public SafeBoxModel(MapItem item, SafeBoxDef def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter) : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);

            // The cast assumes the next level is a SafeBoxLevelDef. For example, current 20 and
            // next 30 give 10, which is shown as the increase; a zero or negative difference
            // passes null, so no increase is shown.
            var difference = ((SafeBoxLevelDef) nextLevelDef).protection - LevelDef.protection;
            list.Add(new ItemDetailsEntry(Locale.TryGet("protection"), "protection",
                LevelDef.protection + "%",
                Locale.TryGet("tooltip_safe_percent"),
                difference <= 0 ? null : Formatter.SplitNumber(difference)));
        }

        protected override void AddInfoDetailsItems(List<ItemDetailsEntry> list, List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);

            list.Add(new ItemDetailsEntry(Locale.TryGet("protection"), "protection",
                LevelDef.protection + "%",
                Locale.TryGet("tooltip_safe_percent")));
        }

        protected override string GetHint()
        {
            return Locale.TryGet("tooltip_safe_capacity");
        }
    }
}
