/*
 * Models a command post building on the map and adds a battle energy row to both its info details
 * and its upgrade details. The info row shows the current level's energy, with any BattleEnergy
 * perk bonus attached as increase data. The upgrade row shows the current energy, with the gain
 * the next level brings.
 */
using System.Collections.Generic;
using Elravan.Locale;
using evtedor.battle;
using evtedor.battle.skills;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Models
{
    public class CommandPostModel : MapItemModel<CommandPostDef, CommandPostLevelDef>
    {
        public CommandPostModel(
            MapItem item,
            CommandPostDef def,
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

            InfoDetailsIncreaseData increaseData = null;
            
            float increase = 0;
            // The perk total is the only source of increase here, so with no such perk the
            // increase stays 0.
            var perkValue = _mapItemLocation.GetPerksValue("BattleEnergy", null);
            increase += perkValue;

            // Only a positive bonus gets increase data. At zero or below, the row shows just the
            // plain energy value.
            if (increase > 0f)
                increaseData = new SkillIncreaseData(Formatter.SmartRound(increase), perkValue, new List<KeyValuePair<string, float>>(), Formatter.SmartRound);

            list.Add(new ItemDetailsEntry(Locale.TryGet("btl_nrg"), "battle_energy", Formatter.SplitNumber(LevelDef.energy), Locale.TryGet("tooltip_battle_energy"), increaseData));
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);

            InfoDetailsIncreaseData increaseData = null;
            // The cast requires the next level definition to be a CommandPostLevelDef. For
            // example, energy 10 now and 15 next gives a diff of 5.
            var valueDiff = ((CommandPostLevelDef) nextLevelDef).energy - LevelDef.energy;
            if (valueDiff > 0)
                increaseData = valueDiff.ToString();

            list.Add(new ItemDetailsEntry(Locale.TryGet("btl_nrg"), "battle_energy", Formatter.SplitNumber(LevelDef.energy), Locale.TryGet("tooltip_battle_energy"), increaseData));
        }
    }
}
