/*
 * Turns game events into story posts through the static FacebookOpenGraph methods. These events
 * are player level-ups, headquarters and building upgrades, completed constructions, research
 * changes, daily quests and tournament starts. Init must run once to subscribe to the player,
 * research, quest and tournament events and to DataInited. Map-level handlers are attached each
 * time the map data is (re)initialised. Unlocks that are not yet reached are watched through the
 * restriction manager, and the story is posted once when the restriction becomes satisfied.
 * Building and headquarters posts, and unit unlock watches, are limited to the primary owned map.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Common
{
    public class OpenGraphEventDispatcher
    {
        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;
        /// <summary>
        /// Pending watches for action unlocks; each entry removes and disposes itself when
        /// satisfied, and ClearUnitRestrictions does not touch this list.
        /// </summary>
        private readonly List<IRestrictionEntry> _actionRestrictions = new List<IRestrictionEntry>();
        /// <summary>
        /// Pending watches for unit unlocks; disposed and rebuilt each time the map is initialised.
        /// </summary>
        private readonly List<IRestrictionEntry> _unitRestrictions = new List<IRestrictionEntry>();

        public OpenGraphEventDispatcher(ISharedLogic logic, DataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// Must run before any of these events fire, since the handlers are attached only here and
        /// in the map-init path it starts.
        /// </summary>
        public void Init()
        {
            _logic.DataInited += OnDataInited;
            _dataCenter.PlayerModel.LevelChanged += OnLevelUp;

            _dataCenter.DailyQuests.QuestComplete += OnQuestComplete;
            _dataCenter.ResearchModel.ActionChanged += OnActionChanged;
            _dataCenter.ResearchModel.UnitChanged += OnUnitChanged;
            _dataCenter.ResearchModel.MineChanged += OnMineChanged;

            _dataCenter.Tournament.SeasonStarted += OnTournamentStarted;
        }

        private void OnDataInited(GameData gamedata)
        {
            gamedata.mapChanged += OnMapInited;
            // Called directly as well as subscribed, so the map that is already loaded is handled
            // without waiting for a mapChanged event.
            OnMapInited(gamedata.map);
        }

        private void OnMapInited(MapData map)
        {
            // Removing before adding keeps exactly one subscription when the map is initialised
            // repeatedly.
            _dataCenter.MapModel.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;
            _dataCenter.MapModel.HeadquartersLevelChanged += OnHeadquartersLevelChanged;

            _dataCenter.MapModel.MapItemModelCreated -= OnMapModelModelCreated;
            _dataCenter.MapModel.MapItemModelCreated += OnMapModelModelCreated;

            // Old unit watches are disposed before new ones are made, so a map switch does not
            // leave watches from the previous map posting stories.
            ClearUnitRestrictions();
            SetupUnitRestrictions();
        }

        private void OnMapModelModelCreated(IMapItemModel item, bool autoSelect)
        {
            item.LevelChanged += OnMapItemLevelChanged;
            item.BuildingComplete += OnMapItemBuildingComplete;
        }

        private void OnLevelUp(int level)
        {
            // The posted level is one more than the event value, e.g. a LevelChanged value of 4
            // posts level 5.
            var playerLevel = level + 1;
            FacebookOpenGraph.PostLevelUpStory(playerLevel);
        }

        private void OnHeadquartersLevelChanged(int level)
        {
            if (!_logic.Queries.IsPrimaryOwnedMap())
            {
                // post only on the primary owned map
                return;
            }

            FacebookOpenGraph.PostUpgradeHeadquartersStory(level + 1);
        }

        private void OnActionChanged(string defId, ResearchItem item)
        {
            // A level of 0 is treated as the action being unlocked: post now if its restriction
            // already holds, otherwise wait for the restriction to become satisfied.
            if (item.level == 0)
            {
                var restriction = _logic.Defs.actions[defId].restriction;

                if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(restriction))
                {
                    PostActionUnlockedStory(defId);
                }
                else
                {
                    // The restriction is known to be unsatisfied here, so WatchRestriction's early
                    // return does not apply and a watch is always created.
                    WatchRestriction(restriction, _actionRestrictions, () => PostActionUnlockedStory(defId));
                }
            }
            else
            {
                // Any level above 0 is posted as a research story using the localised action name.
                var name = Locale.TryGet(_logic.Defs.actions[defId].name);
                FacebookOpenGraph.PostAcademyResearchStory(name, defId);
            }
        }

        private void OnUnitChanged(string defId, ResearchItem item)
        {
            if (item.level == 0)
            {
                // Skip on first unit level.
                return;
            }

            var name = Locale.TryGet(_logic.Defs.units[defId].name);
            FacebookOpenGraph.PostAcademyResearchStory(name, defId);
        }

        private void OnMineChanged(string defId, ResearchItem item)
        {
            if (item.level == 0)
            {
                // Skip on first mine level.
                return;
            }

            var name = Locale.TryGet(_logic.Defs.mapItems[defId].name);
            FacebookOpenGraph.PostAcademyResearchStory(name, defId);
        }

        private void PostActionUnlockedStory(string actionId)
        {
            // Searches the global map for the first "key" cell whose repair reward grants this
            // action. Its name, in accusative plural form for a count of 1, goes into the story.
            // If no cell matches, nothing is posted.
            var globalMapCells = _logic.Defs.globalMap.cells;

            string unlockedKeyDefPlural = null;

            foreach (var cellDef in globalMapCells.Values)
            {
                if (cellDef.type != "key")
                {
                    continue;
                }

                // A cell typed "key" that is not a GlobalMapCellKeyDef becomes null here and is
                // skipped by the null-conditional check below.
                var keyDef = cellDef as GlobalMapCellKeyDef;

                if (keyDef?.repairReward == null)
                {
                    continue;
                }

                if (keyDef.repairReward.ability != actionId)
                {
                    continue;
                }

                unlockedKeyDefPlural = Locale.GetPluralForm(keyDef.name, "_accusative", 1);
                break;
            }

            if (unlockedKeyDefPlural == null)
            {
                return;
            }

            var name = Locale.TryGet(_logic.Defs.actions[actionId].name);

            FacebookOpenGraph.PostAbilityUnlockStory(name, unlockedKeyDefPlural, actionId);
        }

        private void OnQuestComplete(string questId)
        {
            // Currently we don't need to know the exact quest.
            var name = Locale.TryGet("dailyquests_title");
            FacebookOpenGraph.PostDailyQuestStory(name);
        }

        private void OnTournamentStarted()
        {
            FacebookOpenGraph.PostTournamentStartedStory();
        }

        /// <summary>
        /// Returns the model for the id, or null when the map model has none.
        /// </summary>
        private IMapItemModel GetItem(int itemId)
        {
            var item = _dataCenter.MapModel.GetMapItem(itemId);
            if (item == null)
            {
                return null;
            }

            return item;
        }

        private void OnMapItemBuildingComplete(int itemId)
        {
            if (!_logic.Queries.IsPrimaryOwnedMap())
            {
                // post only on the primary owned map
                return;
            }

            var item = GetItem(itemId);
            if (item == null)
            {
                return;
            }

            var name = Locale.TryGet(_logic.Defs.mapItems[item.DefId].name);

            FacebookOpenGraph.PostConstructBuildingStory(name);
        }

        private void OnMapItemLevelChanged(int itemId)
        {
            if (!_logic.Queries.IsPrimaryOwnedMap())
            {
                // post only on the primary owned map
                return;
            }

            var item = GetItem(itemId);
            // Headquarters upgrades are posted by OnHeadquartersLevelChanged instead, and mines by
            // research; this avoids a second story for the same upgrade.
            if (item == null || item is HeadquartersModel || item is MineModel)
            {
                // Skip on HQ and Mines.
                return;
            }

            var name = Locale.TryGet(_logic.Defs.mapItems[item.DefId].name);

            // Posts the item level plus one, e.g. Level 2 is posted as 3.
            FacebookOpenGraph.PostUpgradeBuildingStory(name, item.Level + 1);
        }

        private void ClearUnitRestrictions()
        {
            foreach (var restriction in _unitRestrictions)
            {
                restriction.Dispose();
            }

            _unitRestrictions.Clear();
        }

        private void SetupUnitRestrictions()
        {
            // On any map other than the primary owned one, no unit watches are created, and the
            // list stays empty after ClearUnitRestrictions.
            if (!_logic.Queries.IsPrimaryOwnedMap())
            {
                // post only on the primary owned map
                return;
            }

            foreach (var pair in _logic.Defs.units)
            {
                if (pair.Value.hidden == true)
                {
                    // Skip hidden units.
                    continue;
                }

                var defId = pair.Key;
                // The name and id are captured now so the callback posts them whenever the
                // restriction is satisfied later.
                var name = Locale.TryGet(_logic.Defs.units[defId].name);

                WatchRestriction(pair.Value.restriction, _unitRestrictions,
                    () => FacebookOpenGraph.PostUnitUnlockStory(name, defId));
            }
        }

        /// <summary>
        /// Skips restrictions that are already satisfied, so unlocks reached earlier are not
        /// posted. Otherwise it registers a watch in the given list. On satisfaction the watch runs
        /// the callback once, then removes itself from the list and disposes itself.
        /// </summary>
        private void WatchRestriction(RestrictionsDef restrictionDef, List<IRestrictionEntry> restrictionList,
            Action callback)
        {
            if (_dataCenter.RestrictionManager.IsRestrictionSatisfied(restrictionDef))
            {
                // Disable posting on already satisfied restrictions.
                return;
            }

            var restriction = _dataCenter.RestrictionManager.WatchRestriction(restrictionDef);
            restriction.Satisfied += () =>
            {
                callback();
                restrictionList.Remove(restriction);
                restriction.Dispose();
            };
            restrictionList.Add(restriction);
        }
    }
}
