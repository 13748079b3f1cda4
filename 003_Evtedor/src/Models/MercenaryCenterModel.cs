/*
 * Map model for the mercenary center. It adds the max hero level to the building's info and
 * upgrade details. It raises UpdateBoostStatus whenever the player's hero boost consumables, the
 * heroes or the building level change. The constructor subscribes to those sources, and Dispose
 * removes the same handlers before the base cleanup.
 */
using System;
using elravan.clientapi;
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using System.Collections.Generic;
using evtedor.battle;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Models
{
    public class MercenaryCenterModel : MapItemModel<MercenaryCenterDef, MercenaryCenterLevelDef>
    {
        /// <summary>
        /// Carries no data; subscribers must re-read the boost state themselves when it fires.
        /// </summary>
        public event Action                    UpdateBoostStatus;

        public MercenaryCenterModel(
            MapItem item, 
            MercenaryCenterDef def, 
            ISharedLogic sharedLogic, 
            ITickScheduler tickScheduler, 
            ObstaclesController obstaclesController,
            DataCenter dataCenter) 
        : base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            _sharedLogic.Data.self.heroBoostConsumablesChanged += OnHeroBoostConsumablesChanged;
            
            // The consumables collection can be null at construction. When it is replaced later,
            // OnHeroBoostConsumablesChanged attaches the item handler to the new collection.
            if (_sharedLogic.Data.self.heroBoostConsumables != null)
            {
                _sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
            }

            _dataCenter.HeroesModel.OnHeroesChanged += OnHeroesChanged;
        }

        protected override void AddInfoDetailsItems(
            List<ItemDetailsEntry> list,
            List<KeyValuePair<string, MapObjectStats>> affectingHeroStats,
            MapObjectStats clanStats)
        {
            base.AddInfoDetailsItems(list, affectingHeroStats, clanStats);
            
            // Shows the stored max hero level plus one, so a stored 9 is displayed as 10.
            list.Add(new ItemDetailsEntry(
                Elravan.Locale.Locale.TryGet("max_hero_level"),
                "max_hero_level",
                (LevelDef.maxHeroLevel + 1).ToString(),
                Elravan.Locale.Locale.TryGet("tooltip_hero_maxlevel")));
        }

        protected override void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            base.AddUpgradeDetailsItems(list, nextLevelDef);
            
            InfoDetailsIncreaseData increaseData = null;
            // The increase is the next level's max minus the current one: 14 against 9 gives 5,
            // passed in string form. Zero or less leaves increaseData null.
            var heroLevelsIncrease = ((MercenaryCenterLevelDef)nextLevelDef).maxHeroLevel - LevelDef.maxHeroLevel;
            if (heroLevelsIncrease > 0)
            {
                increaseData = heroLevelsIncrease.ToString();
            }

            list.Add(new ItemDetailsEntry(
                Elravan.Locale.Locale.TryGet("max_hero_level"),
                "max_hero_level",
                (LevelDef.maxHeroLevel + 1).ToString(),
                Elravan.Locale.Locale.TryGet("tooltip_hero_maxlevel"),
                increaseData));
        }
        
        public override void Dispose()
        {
            // Removes the handlers added in the constructor. The ItemChanged handler is removed
            // from the collection held at Dispose time.
            _sharedLogic.Data.self.heroBoostConsumablesChanged -= OnHeroBoostConsumablesChanged;
            
            if (_sharedLogic.Data.self.heroBoostConsumables != null)
            {
                _sharedLogic.Data.self.heroBoostConsumables.ItemChanged -= OnHeroBoostConsumableChanged;
            }

            _dataCenter.HeroesModel.OnHeroesChanged -= OnHeroesChanged;

            base.Dispose();
        }
        
        private void OnHeroesChanged()
        {
            CheckBoostStatusChanged();
        }

        private void OnHeroBoostConsumableChanged(string key, int? value)
        {
            CheckBoostStatusChanged();
        }

        private void OnHeroBoostConsumablesChanged(Dictionary<string, int> consumables)
        {
            // Attaches the per-item handler to the collection the player data now holds, so
            // changes to its items also raise UpdateBoostStatus.
            _sharedLogic.Data.self.heroBoostConsumables.ItemChanged += OnHeroBoostConsumableChanged;
            CheckBoostStatusChanged();
        }

        protected override void OnLevelChanged(int level)
        {
            // Listeners are notified only after the base level handling has run.
            base.OnLevelChanged(level);
            CheckBoostStatusChanged();
        }
        
        void CheckBoostStatusChanged()
        {
            if (UpdateBoostStatus != null)
            {
                UpdateBoostStatus();
            }
        }
    }
}
