/*
 * Keeps the client-side models of one map's items and free slots in step with game data. It also
 * keeps the obstacle grid, the battle map helper and the build-thread controller in sync, and
 * raises events for views. Init must run first: it creates the slot models, the build-thread
 * controller and the item factory, and it subscribes to game data (or waits for DataInited). Every
 * full map load goes through OnMapChanged. That method drops all models, rebuilds the obstacle
 * grid for the location, creates one model per map item and then resolves the headquarters. Later
 * single-item updates go through OnItemChanged to CreateMapItemModel or DestroyMapItemModel, which
 * update obstacles, battle helper, slots and build threads together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Models.Carrier;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.SharedLogic;
using UnityEngine;
using Bounds = UnityEngine.Bounds;
using Vector2 = UnityEngine.Vector2;

namespace Evtedor.Models {
    public class MapModel : IDisposable {
        /// <summary>
        /// State ids are compared with IMapItemModel.State.stateId. Only the upgrade and building
        /// states make an item hold a build thread (see OnItemStateChanged), and the training state
        /// drives the training speed-up methods below.
        /// </summary>
        public const string IdleStateId = "idle";
        public const string BuildingStateId = "building";
        public const string UpgradeStateId = "upgrade";
        public const string TrainingStateId = "training";
        public const string ResearchingStateId = "researching";
        public const string DockSlotType = "dock";

        /// <summary>
        /// -1 means no level has been received yet. OnHqLevelChanged uses this so that the first
        /// known level does not raise HeadquartersLevelChanged.
        /// </summary>
        private int _headquartersLevel = -1;
        /// <summary>
        /// Set by UpdateSignificantDefs to the last item whose def is a headquarters or clan
        /// headquarters, and cleared by DestroyItems. Methods that read it without a check need a
        /// headquarters to be on the map.
        /// </summary>
        private IMapItemModel _headquarters;
        /// <summary>
        /// Created in Init with GetObstaclesMap as a delegate, so models always reach the current
        /// obstacle controller even though OnLocationChanged replaces it.
        /// </summary>
        private MapItemModelFactory _factory;

        private readonly ISharedLogic _logic;
        private readonly DataCenter _dataCenter;

        private MapData _map;
        private BuildThreadsController _buildThreads;
        /// <summary>
        /// Null until the first location change, then replaced as a whole on every location change.
        /// Methods that use it directly need a map to be loaded first.
        /// </summary>
        private ObstaclesController _obstaclesMap;
        private readonly Dictionary<int, IMapItemModel> _mapItems = new Dictionary<int, IMapItemModel>();
        /// <summary>
        /// Starts with every slot def; an item that occupies a slot removes its entry, and
        /// destroying that item restores it. After a map load it therefore holds only unoccupied
        /// slots.
        /// </summary>
        private readonly Dictionary<string, MapSlotModel> _slots = new Dictionary<string, MapSlotModel>();
        /// <summary>
        /// May be null, in which case OnMapChanged falls back to the player's primary location.
        /// </summary>
        private string _locationId;
        private LocationDef _locationDef;
        private MapItemLocation _mapItemLocation;
        public readonly evtedor.ClientMapHelper BattleMapHelper;
        private bool _isInitializing;
        /// <summary>
        /// Set only by InitClanMap. It is used for carrier location changes and for leaving out
        /// dead war heroes when a map is built.
        /// </summary>
        private ClanDataBase _clan;

        /// <summary>
        /// Only stores dependencies; Init must run before any map data is processed, since it
        /// creates _buildThreads and _factory.
        /// </summary>
        public MapModel(ISharedLogic logic, DataCenter dataCenter) {
            BattleMapHelper = new evtedor.ClientMapHelper();
            _logic = logic;
            _dataCenter = dataCenter;
        }

        /// <summary>
        /// The bool is autoSelect: true for items created by a live item change, false for full map
        /// rebuilds and for Reinit.
        /// </summary>
        public event Action<IMapItemModel, bool> MapItemModelCreated;
        public event Action<IMapItemModel> MapItemModelDestroyed;

        /// <summary>
        /// The bool is true when the change comes from a map load and false when it comes from a
        /// carrier location change.
        /// </summary>
        public event Action<LocationDef, bool> LocationChanged;

        public event Action<int, IMapItemModel> BuildThreadsChanged;
        public event Action<string> SlotAdded;
        public event Action<string> SlotRemoved;

        /// <summary>
        /// Raised only when the level rises after a first level has been recorded.
        /// </summary>
        public event Action<int> HeadquartersLevelChanged;

        public event Action OnMapModelInited;

        public event Action<MineUpgrades> MineUpgrade;

        public MapItemHeroEffectManager HeroEffectManager { get; private set; }
        public string ClanMapId { get; private set; }

        public int HeadquartersLevel => _headquartersLevel;

        /// <summary>
        /// Returns the owner's flag when viewing someone else's map and the player's own flag
        /// otherwise; null when data is missing or the chosen flag id is empty.
        /// </summary>
        public FlagDef FlagDef {
            get {
                if (_logic == null || _logic.Data == null) {
                    return null;
                }

                // по умолчанию - наш флаг
                string flagId = _logic.Data.self.player.flagId;

                // если это чужая карта - флаг владельца
                if (_logic.Data.owner != null) {
                    flagId = _logic.Data.owner.player.flagId;
                }
                if (String.IsNullOrEmpty(flagId))
                {
                    return null;
                }
                return _logic.Defs.flags[flagId];
            }
        }

        /// <summary>
        /// Uses the dictionary indexer, so asking for a slot that is occupied (and therefore
        /// removed) throws KeyNotFoundException.
        /// </summary>
        public MapSlotModel GetSlot(string id) {
            return _slots[id];
        }

        /// <summary>
        /// Linear scan over the free slots; returns a new list, empty when none match.
        /// </summary>
        public List<MapSlotModel> GetSlotsWithType(string type) {
            var result = new List<MapSlotModel>();
            foreach (var slot in _slots.Values) {
                if (slot.Def.type == type) {
                    result.Add(slot);
                }
            }
            return result;
        }

        public IEnumerable<MapSlotModel> Slots => _slots.Values;

        /// <summary>
        /// Handed to the factory as a delegate so created models read whichever obstacle controller
        /// is current rather than the one at creation time.
        /// </summary>
        private ObstaclesController GetObstaclesMap() {
            return _obstaclesMap;
        }

        /// <summary>
        /// If game data already exists, only subscriptions are made here and items appear on the
        /// next mapChanged or InitClanMap; otherwise OnInit builds the map once DataInited fires.
        /// Every slot def gets a fresh model, overwriting any earlier one.
        /// </summary>
        public void Init(string locationId) {
            _locationId = locationId;
            foreach (var slotId in _logic.Defs.mapSlots.Keys) {
                _slots[slotId] = new MapSlotModel(slotId, _logic.Defs.mapSlots[slotId]);
            }
            _buildThreads = new BuildThreadsController();
            _buildThreads.Changed += OnBuildThreadsChanged;

            if (_logic.Data != null) {
                _logic.Data.self.headquartersLevelChanged += OnHqLevelChanged;
                _logic.Data.mapChanged += OnMapChanged;
            } else {
                _logic.DataInited += OnInit;
            }

            _factory = new MapItemModelFactory(_logic, _logic.MapTicks, _dataCenter, GetObstaclesMap);
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _logic, _dataCenter);
            HeroEffectManager = new MapItemHeroEffectManager(this, _dataCenter.HeroesModel);

            if (OnMapModelInited != null) {
                OnMapModelInited();
            }
        }

        /// <summary>
        /// Builds the map from the clan's map and heroes instead of the player's data. Init must
        /// have run before this, because OnMapChanged uses the build threads and the factory.
        /// </summary>
        public void InitClanMap(ClanDataBase clan) {
            _clan = clan;

            OnMapChanged(clan.map, clan.heroes);
            _clan.carrierLocationChanged += ClanOnCarrierLocationChanged;
        }

        /// <summary>
        /// i indexes the clan carrier location list. Obstacles are rebuilt without reloading the
        /// main prefab, then carrier parts are activated from the cleaner's current level.
        /// SingleOrDefault expects at most one cleaner model and throws if there are more.
        /// </summary>
        private void ClanOnCarrierLocationChanged(int i) {
            var locationDefId = _logic.Defs.clan.carrierLocations[i];

            OnLocationChanged(locationDefId, false);

            if (_dataCenter.LocationView.CarrierData != null) {
                var cleanerModel = GetMapItems<CarrierCleanerModel>().SingleOrDefault();
                // based on current cleaner level:
                if (cleanerModel != null) {
                    var lvlDef = cleanerModel.Def.levels[cleanerModel.Level] as CarrierCleanerLevelDef;
                    _dataCenter.LocationView.CarrierData.SetActiveParts(lvlDef.clearCounter, _dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems());
                }
            }
        }

        /// <summary>
        /// Subscribes to the data that has just become available and clears any leftover models.
        /// Because the level sentinel is still -1, applying the level here raises no event, and
        /// then the full map is built.
        /// </summary>
        private void OnInit(GameData gameData) {
            gameData.self.headquartersLevelChanged += OnHqLevelChanged;
            gameData.mapChanged += OnMapChanged;

            DestroyItems();
            OnHqLevelChanged(gameData.self.headquartersLevel);
            OnMapChanged(gameData.map);
        }

        /// <summary>
        /// A null level is ignored. Example: -1 then 3 stores 3 silently; 3 then 4 raises the event
        /// with 4; 4 then 2 stores 2 with no event.
        /// </summary>
        private void OnHqLevelChanged(int? i) {
            if (i == null) {
                return;
            }
            var prevLevel = HeadquartersLevel;
            var newLevel = i.Value;
            _headquartersLevel = newLevel;
            if (newLevel > prevLevel && prevLevel != -1 && HeadquartersLevelChanged != null) {
                HeadquartersLevelChanged(HeadquartersLevel);
            }
        }

        /// <summary>
        /// Replays MapItemModelCreated with autoSelect false for every existing model so newly
        /// attached listeners can build their views; no model is recreated.
        /// </summary>
        public void Reinit() {
            var items = _mapItems.Values;
            foreach (var item in items) {
                if (MapItemModelCreated != null) {
                    MapItemModelCreated(item, false);
                }
            }
        }

        /// <summary>
        /// Items are destroyed while handlers are still attached, so MapItemModelDestroyed reaches
        /// listeners before the events are cleared. Destroying items needs the obstacle controller
        /// when any items exist.
        /// </summary>
        public void Dispose() {
            if (HeroEffectManager != null) {
                HeroEffectManager.Dispose();
            }

            DestroyItems();

            if (_logic.Data != null) {
                _logic.Data.self.headquartersLevelChanged -= OnHqLevelChanged;
                _logic.Data.mapChanged -= OnMapChanged;
            }
            _logic.DataInited -= OnInit;

            if (_map != null) {
                _map.buildersChanged -= OnBuildersChanged;
                _map.items.ItemChanged -= OnItemChanged;
                _map = null;
            }

            if (_buildThreads != null) {
                _buildThreads.Changed -= OnBuildThreadsChanged;
            }

            if (_clan != null) {
                _clan.carrierLocationChanged -= ClanOnCarrierLocationChanged;
            }
            _clan = null;

            foreach (var slot in _slots.Values) {
                slot.Dispose();
            }

            SlotAdded = null;
            SlotRemoved = null;
            MapItemModelCreated = null;
            MapItemModelDestroyed = null;
            LocationChanged = null;
            BuildThreadsChanged = null;
        }
        /// <summary>
        /// True only when the map has no clan id and the shared logic also reports a primary owned
        /// map.
        /// </summary>
        public bool IsPrimaryOwnedMap() {
          return string.IsNullOrEmpty(ClanMapId) && _logic.Queries.IsPrimaryOwnedMap();
        }

        /// <summary>
        /// Returns false with both outputs null when Init has not created the build-thread
        /// controller.
        /// </summary>
        public bool GetCheapestSpeedUp(string resType, out IMapItemModel model, out PlayerResources cheapestCost) {
            if (_buildThreads == null) {
                model = null;
                cheapestCost = null;
                return false;
            }
            return _buildThreads.GetCheapestSpeedUp(resType, out model, out cheapestCost);
        }

        /// <summary>
        /// Checks the obstacle grid first, then rectangle overlap with every free-standing item.
        /// When originalCoords is given, an item within 0.1 units of it (squared distance below
        /// 0.01) is skipped, so a moved item does not block itself. Example: item at (4,4) size 2
        /// against candidate (5,5) size 2 overlaps on both axes and is not vacant; candidate (6,4)
        /// only touches at x = 6 and is allowed.
        /// </summary>
        public bool IsVacantPlace(int x, int y, int size, Vector2? originalCoords) {
            var res = _obstaclesMap.IsVacantPlace(x, y, size, originalCoords);
            if (res) {
                foreach (var item in _mapItems.Values) {
                    if (string.IsNullOrEmpty(item.SlotId) && (!originalCoords.HasValue || (item.Coords - originalCoords.Value).sqrMagnitude >= 0.01f)) {
                        if (SegmentsIntersect(item.Coords.x, item.Coords.x + item.Size, x, x + size)) {
                            if (SegmentsIntersect(item.Coords.y, item.Coords.y + item.Size, y, y + size)) {
                                res = false;
                                break;
                            }
                        }
                    }
                }
            }
            return res;
        }

        public void SwapMapItems(int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
            _mapItemLocation.SwapMapItems(itemId1, x1, y1, itemId2, x2, y2);
        }

        /// <summary>
        /// Treats the segments as half-open: ends that only touch do not count. With aS = 0, aE =
        /// 2, bS = 2 it returns 2 &gt; 2, which is false.
        /// </summary>
        private bool SegmentsIntersect(float aS, float aE, float bS, float bE) {
            if (aS < bS) {
                return aE > bS;
            } else {
                return bE > aS;
            }
        }

        /// <summary>
        /// The point is truncated to integers before the grid search.
        /// </summary>
        public bool TryGetNearestFreeRect(Vector2 point, int size, out Vector2 rectPos) {
            var res = _obstaclesMap.GetNearestFreeRect((int)point.x, (int)point.y, size, out rectPos);
            return res;
        }

        /// <summary>
        /// Counts by def type, so different defs sharing one type are summed.
        /// </summary>
        public int GetMapItemsCount(string defType) {
            int totalCount = 0;
            foreach (var mapItem in _mapItems) {
                if (mapItem.Value.MapItemDef.type == defType) {
                    totalCount++;
                }
            }
            return totalCount;
        }

        /// <summary>
        /// Headquarters, outpost and clan headquarters types are capped at 1. Other types take the
        /// current HQ level amount plus the BuildingLimit perk, for example 3 + 1 = 4; the limit is
        /// 0 when the type is missing or there is no headquarters.
        /// </summary>
        public int GetMapItemsLimit(string defType) {
            if (_logic.Defs.mapItems.ContainsKey(defType)) {
                if (_logic.Defs.mapItems[defType] is HeadquartersDef
                    || _logic.Defs.mapItems[defType] is OutpostDef
                    || _logic.Defs.mapItems[defType] is ClanHeadquartersDef) {
                    return 1;
                }
            }

            if (_headquarters != null) {
                var hqLevelDef = _headquarters.MapItemLevelDef as HeadquartersLevelDef;
                if (hqLevelDef != null && hqLevelDef.mapItemsAmount.ContainsKey(defType)) {
                    return hqLevelDef.mapItemsAmount[defType] + (int)_logic.Queries.GetPerksValue("BuildingLimit", defType);
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns the id of the first remaining slot of that type in dictionary order, or null
        /// when every such slot is occupied.
        /// </summary>
        public string GetAvailableSlot(string slotType) {
            foreach (var slotEntry in _slots.Values) {
                if (slotEntry.Def.type == slotType) {
                    return slotEntry.Id;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the lowest HQ level index whose amount covers requiredCount after the perk is
        /// taken off. The last listed amount carries forward through levels that do not list the
        /// type. If no level suffices, it returns the current HQ level.
        /// </summary>
        public int GetRequiredHeadquartersLevel(string defType, int requiredCount) {
            if (String.IsNullOrEmpty(defType) || requiredCount < 0) {
                throw new ArgumentException();
            }

            if (_headquarters == null) {
                throw new Exception("_headquarters is null in Map Model");
            }

            //  minus perk count - because we check "IsConstructionLimitReached" after construction limit perks incrementation
            requiredCount -= (int)_logic.Queries.GetPerksValue("BuildingLimit", defType);

            var count = 0;
            var levels = _headquarters.MapItemDef.levels;
            for (var i = 0; i < levels.Length; i++) {
                var hqLevelDef = levels[i] as HeadquartersLevelDef;
                if (hqLevelDef != null && hqLevelDef.mapItemsAmount.ContainsKey(defType)) {
                    count = hqLevelDef.mapItemsAmount[defType];
                }

                if (count >= requiredCount) {
                    return i;
                }
            }

            return _headquarters.Level;
        }

        /// <summary>
        /// Builds a new list on every call by type-testing every model.
        /// </summary>
        public List<T> GetMapItems<T>() where T : class, IMapItemModel {
            var res = new List<T>();
            foreach (var mapItem in _mapItems) {
                var item = mapItem.Value as T;
                if (item != null) {
                    res.Add(item);
                }
            }
            return res;
        }

        public IEnumerable<IMapItemModel> GetMapItems() {
            return _mapItems.Values;
        }

        /// <summary>
        /// Filters by type, then scans for a model whose ItemId matches; null when none.
        /// </summary>
        public T GetMapItem<T>(int id) where T : class, IMapItemModel {
            var items = GetMapItems<T>();
            var res = items.FirstOrDefault(mapItem => mapItem.ItemId == id);
            return res;
        }

        public bool IsMapItemExist<T>() where T : class, IMapItemModel {
            var items = _mapItems.Values;
            var res = items.OfType<T>().Any();
            return res;
        }

        /// <summary>
        /// Compares each model's ItemId rather than looking up the dictionary key.
        /// </summary>
        public IMapItemModel GetMapItem(int id) {
            foreach (var mapItem in _mapItems) {
                if (mapItem.Value.ItemId == id) {
                    return mapItem.Value;
                }
            }
            return null;
        }

        public IMapItemModel GetFirstMapItem(string defId) {
            var first = _mapItems.Values.FirstOrDefault(mapItem => mapItem.DefId == defId);
            return first;
        }

        /// <summary>
        /// Reads raw map data rather than models, so it also sees items that were not turned into
        /// models; -1 when no item has this def.
        /// </summary>
        public int GetMaxLevelByDef(string defId) {
            var maxLevel = -1;
            foreach (var mapItem in _logic.Data.map.items.Values) {
                if (mapItem.defId == defId && mapItem.level > maxLevel) {
                    maxLevel = mapItem.level;
                }
            }
            return maxLevel;
        }

        public IMapItemModel HeadquartersModel {
            get {
                return _headquarters;
            }
        }

        /// <summary>
        /// Linear scan returning the first academy found in dictionary order, or null.
        /// </summary>
        public IMapItemModel AcademyModel {
            get {
                foreach (var mapItem in _mapItems) {
                    if (mapItem.Value is AcademyModel) {
                        return mapItem.Value;
                    }
                }
                return null;
            }
        }

        public int GetAcademyLevel() {
            var model = AcademyModel;
            return model != null ? model.Level : -1;
        }

        /// <summary>
        /// These three properties dereference the build-thread controller and need Init to have
        /// run.
        /// </summary>
        public bool HasFreeBuilders {
            get {
                return _buildThreads.HasFreeBuilders;
            }
        }

        public int CurrentBuildThreads {
            get {
                return _buildThreads.CurrentThreads;
            }
        }

        public int MaxBuildThreads {
            get {
                return _buildThreads.MaxThreads;
            }
        }

        public Bounds GetBuildLocationBounds() {
            return _obstaclesMap.Bounds;
        }

        public LocationDef GetLocation() {
            return _locationDef;
        }

        public string GetTerrainType() {
            return _locationDef.terrainType;
        }

        /// <summary>
        /// Finds the first storage def allowed at the current HQ level that has, on any of its
        /// levels, a capacity for the resource; (null, null) when none. The explicit cast throws if
        /// the HQ level def is not a HeadquartersLevelDef.
        /// </summary>
        public KeyValuePair<string, ResourceStorageDef> GetStorageDefByResource(string resourceName) {
            var hqLevelDef = (HeadquartersLevelDef) _headquarters.MapItemLevelDef;
            foreach (var defEntry in _logic.Defs.mapItems) {
                var resStorage = defEntry.Value as ResourceStorageDef;
                if (resStorage != null && hqLevelDef.mapItemsAmount.ContainsKey(defEntry.Key)) {
                    foreach (var levelDef in resStorage.levels) {
                        var resStorageLevelDef = levelDef as ResourceStorageLevelDef;
                        if (resStorageLevelDef != null) {
                            foreach (var capacity in resStorageLevelDef.capacity) {
                                if (capacity.Key == resourceName) {
                                    return new KeyValuePair<string, ResourceStorageDef>(defEntry.Key, resStorage);
                                }
                            }
                        }
                    }
                }
            }
            return new KeyValuePair<string, ResourceStorageDef>(null, null);
        }

        public List<TrainingGroundModel> GetTrainingGrounds() {
            return _mapItems.Select(mapItem => mapItem.Value).OfType<TrainingGroundModel>().ToList();
        }

        /// <summary>
        /// Returns null when the HQ is already at its last level. Otherwise it lists defs that
        /// become new at the next HQ level or whose allowed count rises there, and new units for
        /// non-clan headquarters. Enum.Parse is case-insensitive and throws on an unknown market
        /// type.
        /// </summary>
        internal List<NextLevelItemEntry> GetNextLevelItems(List<MarketType> allowedMarketTypes) {
            if (_headquarters.Level + 1 >= _headquarters.MapItemDef.levels.Length) {
                return null;
            }
            var nextLevelEntries = new List<NextLevelItemEntry>();
            foreach (var entry in _logic.Defs.mapItems.Values) {
                var marketType = (MarketType)Enum.Parse(typeof(MarketType), entry.marketType, true);
                if (!allowedMarketTypes.Contains(marketType)) {
                    continue;
                }
                var delta = 0;

                // An entry unlocked exactly at the next level is marked new and skips the delta
                // branch below, so its delta stays 0.
                var isNew = entry.restriction != null && entry.restriction.headquarterLevel == _headquarters.Level + 1;
                if (entry.restriction == null || entry.restriction.headquarterLevel < _headquarters.Level + 1) {
                    //getting what the next level of headquarters will give to the specified building.
                    //(we add to the current flow only if the next level of HQ gives us something)
                    var nextLevelHQLevelDef = _headquarters.MapItemDef.levels[_headquarters.Level + 1] as HeadquartersLevelDef;
                    if (nextLevelHQLevelDef.mapItemsAmount.ContainsKey(entry.type)) {
                        delta = nextLevelHQLevelDef.mapItemsAmount[entry.type];

                        //delta - first difference with inherited model
                        for (var i = _headquarters.Level; i >= 0; i--) {
                            var prevLevelHqLevelDef = _headquarters.MapItemDef.levels[i] as HeadquartersLevelDef;
                            if (prevLevelHqLevelDef.mapItemsAmount.ContainsKey(entry.type)) {
                                delta -= prevLevelHqLevelDef.mapItemsAmount[entry.type];
                                break;
                            }
                        }
                    }
                }

                if (isNew || delta > 0) {
                    var newUpgradeEntry = new NextLevelItemEntry(delta, entry.icon, isNew, entry.name, entry.shortDesc);
                    nextLevelEntries.Add(newUpgradeEntry);
                }
            }

            // Each unit unlocked at the next HQ level counts as one new entry.
            if (!(_headquarters is ClanHeadquartersModel)) {
                foreach (var unit in _logic.Defs.units.Values) {
                    var isNew = unit.restriction != null && unit.restriction.headquarterLevel == _headquarters.Level + 1;
                    if (isNew) {
                        var newUpgradeEntry = new NextLevelItemEntry(1, unit.icon, isNew, unit.name, unit.desc);
                        nextLevelEntries.Add(newUpgradeEntry);
                    }
                }
            }

            // Moves new entries ahead of the rest; List.Sort is not stable, so order within each
            // group may change.
            nextLevelEntries.Sort((e1, e2) => e1.IsNew && !e2.IsNew
                ? -1
                : !e1.IsNew && e2.IsNew ? 1 : 0);
            return nextLevelEntries;
        }

        /// <summary>
        /// Looks the def up by type key in the data center's defs. True when any item of that type
        /// sits at the last level index (levels count - 1).
        /// </summary>
        public bool HasItemMaxLevel(string defType) {
            MapItemDef mapItemDef;
            if (!_dataCenter.Defs.mapItems.TryGetValue(defType, out mapItemDef)) {
                return false;
            }
            foreach (var mapItem in _mapItems) {
                if (mapItem.Value.MapItemDef.type == defType && mapItem.Value.Level >= mapItemDef.levels.Count() - 1) {
                    return true;
                }
            }
            return false;
        }

        public bool IsDefExist(string defId) {
            foreach (var mapItem in _mapItems) {
                if (mapItem.Value.DefId == defId) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The keys are copied because DestroyMapItemModel removes entries while the loop runs; the
        /// headquarters reference goes with the items.
        /// </summary>
        public void DestroyItems() {
            var keys = new List<int>(_mapItems.Keys);
            foreach (var key in keys) {
                DestroyMapItemModel(key);
            }
            _mapItems.Clear();
            _headquarters = null;
        }

        public Texture GetBitmap() {
            return _obstaclesMap.Bitmap;
        }

        public Vector2 GetZeroPoint() {
            return _obstaclesMap.GetZeroPoint();
        }

        /// <summary>
        /// Builds a fresh obstacle grid from the location's contour and re-registers free-standing
        /// items. Every item, slotted ones included, gets the new controller, and the event is
        /// raised last.
        /// </summary>
        private void OnLocationChanged(string locationDefId, bool reloadMainPrefab) {
            _locationDef = _logic.Defs.locations[locationDefId];
            _obstaclesMap = new ObstaclesController(_locationDef.buildContour);
            foreach (var mapItem in _mapItems) {
                var item = mapItem.Value;
                //do not add items in slots
                if (item.SlotId == null) {
                    _obstaclesMap.AddItemToWorldMap(item.Coords, item.Size, true);
                }
                item.SetObstacleController(_obstaclesMap);
            }

            if (LocationChanged != null) {
                LocationChanged(_locationDef, reloadMainPrefab);
            }
        }

        private void OnMapChanged(MapData map) {
            // Uses the owner's heroes when the map belongs to another user and the player's own
            // heroes otherwise.
            OnMapChanged(map, map.owner != _logic.Data.self.userId ? _logic.Data.owner.heroes : _logic.Data.self.heroes);
        }

        /// <summary>
        /// Old models are destroyed before _map is swapped, so their footprints are removed from
        /// the old grid. A missing builder count becomes 0 threads. The location is rebuilt before
        /// any model is created so the new grid exists to take their footprints.
        /// </summary>
        private void OnMapChanged(MapData map, Dictionary<string, Hero> heroes) {
            if (_map != null) {
                _map.buildersChanged -= OnBuildersChanged;
                _map.items.ItemChanged -= OnItemChanged;
            }
            DestroyItems();
            _map = map;
            ClanMapId = _map.clanId;
            _buildThreads.MaxThreads = !map.builders.HasValue ? 0 : map.builders.Value;
            // Removing before adding keeps a single subscription when the same map instance is
            // passed again.
            _map.buildersChanged -= OnBuildersChanged;
            _map.buildersChanged += OnBuildersChanged;

            _map.items.ItemChanged -= OnItemChanged;
            _map.items.ItemChanged += OnItemChanged;

            var locationId = _locationId ?? _logic.Data.self.primaryLocation;
            OnLocationChanged(locationId, true);

            foreach (var mapItem in map.items) {
                // heroPlace could be already changed in new map model and previos model was destroyed already. PLA-17552
                var heroPlace = mapItem.Value as HeroPlace;
                if (heroPlace != null) {
                    // A hero place gets no model when there is no hero dictionary, its hero is not
                    // in it, or that hero is listed dead in the clan war.
                    if (heroes == null) {
                        continue;
                    }
                    if (heroes.Values.All(h => h.heroId != heroPlace.heroId)) {
                        continue;
                    }
                    if (_clan!= null && _clan.war != null && _clan.war.deadHeroes!= null && heroes.Any(kvp => kvp.Value.mapItemId == heroPlace.itemId && _clan.war.deadHeroes.ContainsKey(kvp.Key))) {
                        continue;
                    }
                }
                CreateMapItemModel(mapItem.Key, mapItem.Value, false);
            }
            // The headquarters is resolved only after all models exist; slots are initialised
            // last, over the slots left free.
            foreach (var mapItem in _mapItems) {
                UpdateSignificantDefs(mapItem.Value);
            }

            foreach (var slot in _slots.Values) {
                slot.Init(_dataCenter.RestrictionManager);
            }
        }

        /// <summary>
        /// A null item means the server removed it; otherwise a model is built with autoSelect
        /// true.
        /// </summary>
        private void OnItemChanged(int itemId, MapItem mapItem) {
            if (mapItem != null) {
                CreateMapItemModel(itemId, mapItem, true);
            } else {
                DestroyMapItemModel(itemId);
            }
        }

        /// <summary>
        /// A null count is ignored and keeps the current maximum, while a full map load maps null
        /// to 0.
        /// </summary>
        private void OnBuildersChanged(int? builders) {
            if (builders.HasValue) {
                _buildThreads.MaxThreads = builders.Value;
            }
        }

        /// <summary>
        /// Called on creation and on every level change, so _headquarters tracks the last
        /// headquarters-type model seen.
        /// </summary>
        private void UpdateSignificantDefs(IMapItemModel item) {
            if (item.MapItemDef is HeadquartersDef || item.MapItemDef is ClanHeadquartersDef) {
                _headquarters = item;
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate id, so any model for the id must already be
        /// destroyed. Free-standing items take space on the obstacle grid and, unless ignored in
        /// battle, in the battle helper; slotted items remove their slot model and raise
        /// SlotRemoved.
        /// </summary>
        private void CreateMapItemModel(int itemId, MapItem item, bool autoSelect) {
            var itemDef = _logic.Defs.mapItems[item.defId];
            var mapItem = _factory.Create(itemDef, item);

            mapItem.LevelChanged += OnItemLevelChanged;
            mapItem.StateChanged += OnItemStateChanged;

            _mapItems.Add(itemId, mapItem);

            if (item.slotId == null) {
                _obstaclesMap.AddItemToWorldMap(mapItem.Coords, mapItem.Size, true);

                if (!mapItem.IsMapItemIgnoredInBattle()) {
                    BattleMapHelper.addItem(itemId, mapItem.Size, (int) mapItem.Coords.x, (int) mapItem.Coords.y);
                }
            } else if (_slots.ContainsKey(item.slotId)) {
                var slot = _slots[item.slotId];
                slot.Dispose();
                _slots.Remove(item.slotId);
                if (SlotRemoved != null) {
                    SlotRemoved(item.slotId);
                }
            }

            if (MapItemModelCreated != null) {
                MapItemModelCreated(mapItem, autoSelect);
            }

            // Runs after the creation event so an item that arrives already building or upgrading
            // takes a build thread.
            OnItemStateChanged(itemId);
        }

        /// <summary>
        /// Undoes CreateMapItemModel: frees the grid area, removes the battle entry under the same
        /// condition, drops the model and restores a free slot if the item held one. A missing id
        /// only logs a warning.
        /// </summary>
        private void DestroyMapItemModel(int itemId) {
            if (!_mapItems.ContainsKey(itemId)) {
                Debug.LogWarning("No such model among map items " + itemId);
                return;
            }

            var item = _mapItems[itemId];
            _obstaclesMap.RemoveItemFromWorldMap(item.Coords, item.Size);

            var slotId = item.SlotId;

            if (slotId == null && !item.IsMapItemIgnoredInBattle()) {
                BattleMapHelper.removeItem(itemId);
            }

            DestroyItem(itemId, _mapItems);

            // The model is already gone here, so this always releases any build thread held by the
            // id.
            OnItemStateChanged(itemId);

            if (slotId != null && !_slots.ContainsKey(slotId)) {
                var newSlot = new MapSlotModel(slotId, _logic.Defs.mapSlots[slotId]);
                _slots[slotId] = newSlot;

                var finalSlot = newSlot;
                finalSlot.Init(_dataCenter.RestrictionManager);

                if (SlotAdded != null) {
                    SlotAdded(slotId);
                }
            }
        }

        /// <summary>
        /// Handlers are detached before Dispose. The destroyed event fires after removal, so
        /// listeners see a dictionary without the item.
        /// </summary>
        private void DestroyItem(int itemId, Dictionary<int, IMapItemModel> items) {
            var item = items[itemId];
            item.LevelChanged -= OnItemLevelChanged;
            item.StateChanged -= OnItemStateChanged;
            item.Dispose();
            items.Remove(itemId);
            if (MapItemModelDestroyed != null) {
                MapItemModelDestroyed(item);
            }
        }

        private void OnItemLevelChanged(int itemId) {
            UpdateSignificantDefs(_mapItems[itemId]);
        }

        /// <summary>
        /// Any model in the upgrade or building state is added to the build threads; every other
        /// state, or a missing model, removes the id. Both map values are 0, so every matched state
        /// passes the inner check.
        /// </summary>
        private void OnItemStateChanged(int itemId) {
            IMapItemModel model = null;
            if (_mapItems.ContainsKey(itemId)) {
                model = _mapItems[itemId];
            }

            if (model != null) {
                var statesForSpeedUp = new Dictionary<string, int>(2)
                {
                    { UpgradeStateId, 0 },
                    { BuildingStateId, 0 }
                };

                var stateId = model.State.stateId;

                int stateValue;
                if (stateId != null && statesForSpeedUp.TryGetValue(stateId, out stateValue)) {
                    if (stateValue == 0) { // stateId == UpgradeStateId || stateId == BuildingStateId
                        _buildThreads.Add(itemId, model);
                    }
                    return;
                }
            }
            _buildThreads.Remove(itemId);
        }

        /// <summary>
        /// Passes null as the model when the id is no longer present, for example after a destroyed
        /// item releases its thread.
        /// </summary>
        private void OnBuildThreadsChanged(int itemId) {
            if (BuildThreadsChanged != null) {
                BuildThreadsChanged(itemId, _mapItems.ContainsKey(itemId) 
                    ? _mapItems[itemId]
                    : null);
            }
        }

        public BuildThreadsController GetBuildThreadsController() {
            return _buildThreads;
        }

        /// <summary>
        /// Reads training grounds through _dataCenter.MapModel rather than this instance. It sums
        /// training speed-up cost for grounds in the training state plus revival cost for dead
        /// heroes.
        /// </summary>
        public PlayerResources GetSpeedupTrainingCost() {
            var cost = new PlayerResources();
            var trainingCentres = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var trainingCentre in trainingCentres) {
                if (trainingCentre.State.stateId == TrainingStateId) {
                    cost += trainingCentre.GetTrainingSpeedUpCost();
                }
                if (trainingCentre.Hero != null && trainingCentre.Hero.Dead) {
                    cost += trainingCentre.Hero.CalculateSpeedUpCost();
                }
            }
            return cost;
        }

        /// <summary>
        /// Applies the same two conditions as GetSpeedupTrainingCost, so the charged cost and the
        /// speed-ups match.
        /// </summary>
        public void SpeedupTraining() {
            var trainingCentres = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var trainingCentre in trainingCentres) {
                if (trainingCentre.State.stateId == TrainingStateId) {
                    trainingCentre.SpeedUp();
                }
                if (trainingCentre.Hero != null && trainingCentre.Hero.Dead) {
                    trainingCentre.Hero.SpeedUp();
                }
            }
        }

        /// <summary>
        /// Acts only when the current map has mine upgrades for its cell. The command is sent
        /// first, then MineUpgrade is raised with those upgrades.
        /// </summary>
        public void ApplyMineCapture() {
            MineUpgrades rs;
            if (_logic.Data.map.mineUpgrades != null && _logic.Data.map.mineUpgrades.TryGetValue(_logic.Data.map.cellId, out rs))
            {
                _logic.Commands.ApplyMineCapture();

                if (MineUpgrade != null)
                {
                    MineUpgrade(rs);
                }
            }
        }
    }
}
