/*
 * Wraps one MapItem game-data record together with its definition and keeps an in-memory view of
 * its level, state, damage state and coordinates for the map and the UI. The constructor copies
 * the item's fields, applies its initial state and damage state through the same handlers used
 * later, and then subscribes to the item, player, clan and map events. Each handler updates a
 * property, rebuilds the matching ticking strategy where one is needed, raises this model's own
 * event and then recomputes CanUpgrade. Moves, upgrades and build or upgrade finishes are not
 * applied here; they are sent to MapItemLocation by ItemId, and local properties change only
 * inside the handlers. Dispose releases both strategies and the player, clan and map
 * subscriptions.
 */
using Elravan.Common;
using Elravan.Locale;
using Elravan.SharedLogic;
using Evtedor.Gui.Data;
using Evtedor.Models.MapItemTickStateStrategies;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using evtedor.battle.skills;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using evtedor.battle;

namespace Evtedor.Models
{
    /// <summary>
    /// Generic over the item definition and its per-level definition. Subclasses extend it through
    /// InitSpecialStateStrategy, the details-list builders, the prefab and text getters and the
    /// event handlers.
    /// </summary>
    public abstract class MapItemModel<T, TLevel> : IDisposable, IMapItemModel
        where T : MapItemDef
        where TLevel : MapItemLevelDef
    {
        /// <summary>
        /// StateChanged, BuildingComplete, DamageStateChanged and LevelChanged pass ItemId, not the
        /// new value, so listeners read the new value back from this model's properties.
        /// </summary>
        public event Action<int> StateChanged;
        public event Action<int> BuildingComplete;
        public event Action<int> DamageStateChanged;
        public event Action<Vector2> CoordsChanged;
        public event Action<int> LevelChanged;
        /// <summary>
        /// Raised with the new CanUpgrade result, and only when that result differs from the
        /// previous check.
        /// </summary>
        public event Action<bool> UpgradeStatusChanged;
        /// <summary>
        /// Raised only from SetObstacleController.
        /// </summary>
        public event Action BoundsChanged;

        public T Def
        {
            get;
            protected set;
        }

        public TLevel LevelDef
        {
            get
            {
                // Level is zero-based, so Level 0 reads Def.levels[0]. This getter throws if Level
                // is outside the array or if the entry is not a TLevel.
                return (TLevel)Def.levels[Level];
            }
        }

        public MapItemDef MapItemDef
        {
            get { return Def as MapItemDef; }
        }

        public MapItemLevelDef MapItemLevelDef
        {
            get { return LevelDef as MapItemLevelDef; }
        }

        public bool IsDestroyed
        {
            get
            {
                // Null damage state means not destroyed. With startPercent 0, an endTime of 0
                // means destroyed with no end; otherwise the item is destroyed only until endTime.
                // For example, with endTime 5000 a time of 4000 gives true and a time of 6000
                // gives false.
                return DamageState != null
                    ? DamageState.startPercent == 0 && (DamageState.endTime != 0
                        ? _sharedLogic.TimeProvider.GetTime() < DamageState.endTime
                        : true)
                    : false;
            }
        }

        public bool IsDamaged
        {
            get
            {
                // Damaged requires a positive startPercent and no endTime. A damage state that has
                // an endTime counts as neither damaged nor, when startPercent is above 0,
                // destroyed.
                return DamageState != null
                    ? DamageState.startPercent > 0 && DamageState.endTime == 0
                    : false;
            }
        }

        public bool IsBuilding
        {
            get
            {
                // Covers both the first construction and level upgrades, the two states that get
                // timed strategies in InitTickingStrategy.
                return State.stateId == "building" || State.stateId == "upgrade";
            }
        }

        public string DefId
        {
            get;
            private set;
        }

        public int ItemId
        {
            get;
            private set;
        }

        public Vector2 Coords
        {
            get;
            private set;
        }

        public string SlotId
        {
            get;
            private set;
        }

        public int Size
        {
            get;
            private set;
        }

        public int Level
        {
            get;
            private set;
        }

        public MapItemState State
        {
            get;
            protected set;
        }

        public MapItemStateDef StateDef
        {
            get;
            private set;
        }

        public MapItemDamageState DamageState
        {
            get;
            private set;
        }

        public virtual bool IsBeyondMap
        {
            get { return false; }
        }

        public virtual bool IsMovable
        {
            get { return _mapItemLocation.IsMovable( ItemId ); }
        }

        protected readonly ITickScheduler _tickScheduler;
        protected readonly ISharedLogic _sharedLogic;

        protected ObstaclesController _obstaclesController;
        protected readonly DataCenter _dataCenter;

        protected ITickEvent _stateTick;
        /// <summary>
        /// Timer for the current State, or null in idle and in any state for which
        /// InitSpecialStateStrategy creates nothing. A null here makes the speed-up, abort and time
        /// getters return their empty results.
        /// </summary>
        protected ITickingStateStrategy _tickingStateStrategy;
        /// <summary>
        /// Timer for the current DamageState, or null when there is no damage state.
        /// </summary>
        protected ITickingStateStrategy _damageStateStrategy;

        protected readonly MapItemLocation _mapItemLocation;

        /// <summary>
        /// Starts false, so the first check raises UpgradeStatusChanged only if the item can
        /// already be upgraded.
        /// </summary>
        private bool _lastUpgradeStatus;

        protected MapItemModel(MapItem item, T def, ISharedLogic sharedLogic, ITickScheduler tickScheduler, ObstaclesController obstaclesController, DataCenter dataCenter)
        {
            _sharedLogic = sharedLogic;
            _tickScheduler = tickScheduler;

            _obstaclesController = obstaclesController;
            _dataCenter = dataCenter;
            // Each model gets its own location helper, built from the global game state.
            _mapItemLocation = MapItemLocation.Create(GameStateManager.GameState, _sharedLogic, _dataCenter);

            Def = def;
            DefId = item.defId;
            Level = item.level;
            SlotId = item.slotId;
            ItemId = item.itemId;
            // Def, Level and the ids must be set before the two state handlers below, because they
            // read LevelDef, State and CanUpgrade. InitializeCoords also sets Size.
            InitializeCoords(Converter.VectorToVector2(item.coords));

            // Nothing can be subscribed to this model's events yet, so these calls only set the
            // state. State is still null, so wasBuilding is false and BuildingComplete is not
            // raised.
            OnStateChanged(item.state);
            OnDamageStateChanged(item.damageState);

            item.stateChanged += OnStateChanged;
            item.damageStateChanged += OnDamageStateChanged;
            item.coordsChanged += OnCoordsChanged;
            item.levelChanged += OnLevelChanged;
            _dataCenter.PlayerModel.LevelChanged += OnPlayerLevelChanged;
            // On a carrier that has clan resources, the model follows the clan stock through the
            // int? overload of OnResourceChanged. Otherwise it follows the player's stock through
            // the int overload; the overload is picked by each event's delegate type.
            if ( GameStateManager.GameState.IsCarrier &&
                _sharedLogic.Clan != null &&
                _sharedLogic.Clan.resources != null )
            {
                _sharedLogic.Clan.resources.ItemChanged += OnResourceChanged;
            }
            else
            {
                _dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
            }
            _dataCenter.MapModel.HeadquartersLevelChanged += OnHeadquartersLevelChanged;
        }

        public void Move( int x, int y )
        {
            // Coords is not changed here; it changes only when the item's coordsChanged event
            // reaches OnCoordsChanged. A place that is not vacant is ignored silently.
            if ( _dataCenter.MapModel.IsVacantPlace( x, y, Size, Coords ) == true )
            {
                _mapItemLocation.MoveMapItem( ItemId, x, y );
            }
        }

        public void FinishMapItemBuilding()
        {
            _mapItemLocation.FinishMapItemBuilding( ItemId );
        }

        public void FinishMapItemUpgrade()
        {
            _mapItemLocation.FinishMapItemUpgrade( ItemId );
        }

        public void AbortMapItemBuilding()
        {
            _mapItemLocation.AbortMapItemBuilding( ItemId );
        }

        public ITickingStateInfo TickingStateInfo
        {
            get
            {
                return _tickingStateStrategy;
            }
        }

        public ITickingStateInfo DamageStateInfo
        {
            get
            {
                return _damageStateStrategy;
            }
        }

        public virtual MapObjectStats ApplySkill(BuildingBoost skill, int power)
        {
            // A null skill.def or skill.type matches any item. A set value must equal this item's
            // DefId or battle type, otherwise the skill gives null.
            if ( skill.def != null && skill.def != DefId )
            {
                return null;
            }

            if ( skill.type != null && skill.type != Def.battleType )
            {
                return null;
            }

            var stats = new MapObjectStats();
            // The skill writes its boosts, scaled by power, into a fresh stats object. Null is
            // returned when none of those boosts applies to this kind of item.
            skill.mod(stats, power);
            return IsSkillBoostApplicable(stats) ? stats : null;
        }

        protected bool IsSkillBoostApplicable(MapObjectStats stats)
        {
            // && binds tighter than ||, so a health boost always counts, and attack boosts count
            // only when this model is an IDefenseModel.
            return IsSkillBoostHealth(stats) || this is IDefenseModel && IsSkillBoostAttack(stats);
        }

        protected bool IsSkillBoostHealth(MapObjectStats stats)
        {
            return stats.health > 0;
        }

        protected bool IsSkillBoostAttack(MapObjectStats stats)
        {
            // Any single positive attack-related field is enough.
            return stats.damage > 0
                || stats.shotDelay > 0
                || stats.period > 0
                || stats.burstReload > 0
                || stats.duration > 0;
        }

        public void Abort()
        {
            // Without an active timer there is nothing to abort. After aborting, the strategy is
            // disposed and cleared, so the time getters return 0 until a new state arrives.
            if ( _tickingStateStrategy == null )
            {
                return;
            }

            _tickingStateStrategy.Abort();
            DisposeTickingStateStrategy(ref _tickingStateStrategy);
        }

        public void SpeedUp()
        {
            if ( _tickingStateStrategy == null )
            {
                return;
            }

            // Same pattern as Abort: the strategy performs the speed-up and is then dropped.
            _tickingStateStrategy.SpeedUp();
            DisposeTickingStateStrategy(ref _tickingStateStrategy);
        }

        public void SpeedUpClanMapItem(int time)
        {
            if ( _tickingStateStrategy == null )
            {
                return;
            }

            _tickingStateStrategy.SpeedUpClanMapItem(time);
            DisposeTickingStateStrategy(ref _tickingStateStrategy);
        }

        public void SetObstacleController( ObstaclesController controller )
        {
            // Later coordinate changes update this controller's grid, and BoundsChanged tells
            // listeners to re-read bounds.
            _obstaclesController = controller;
            if ( BoundsChanged != null )
            {
                BoundsChanged();
            }
        }

        /// <summary>
        /// Takes the field by ref so that the caller's field itself is set to null after disposal.
        /// </summary>
        protected void DisposeTickingStateStrategy(ref ITickingStateStrategy strategy)
        {
            if ( strategy != null )
            {
                strategy.Dispose();
                strategy = null;
            }
        }

        public PlayerResources GetSpeedUpCost()
        {
            if ( _tickingStateStrategy != null )
            {
                return _tickingStateStrategy.GetSpeedUpCost();
            }

            // With no running timer there is nothing to speed up, so the cost is an empty resource
            // set.
            return new PlayerResources();
        }

        public PlayerResources GetBuildCost()
        {
            // The def is looked up in Defs by DefId rather than read from Def. Mines are priced by
            // the researched mine level, not by this item's Level; a mine level entry that is not
            // a MineLevelDef falls back to the def-wide buildCost.
            MapItemDef mapItemDef = _dataCenter.Defs.mapItems[DefId];
            MineDef mineDef = mapItemDef as MineDef;
            if ( mineDef != null )
            {
                int level = _dataCenter.ResearchModel.GetMineLevel( DefId );
                MineLevelDef levelDef = mineDef.levels[level] as MineLevelDef;
                if ( levelDef != null )
                {
                    return PlayerResources.Create( levelDef.buildCost );
                }
            }
            return PlayerResources.Create( mapItemDef.buildCost );
        }

        public PlayerResources GetBuildCost(out PlayerResources resourcesCost, out PlayerResources deficitResources)
        {
            resourcesCost = null;
            var itemCost = GetBuildCost();
            // When resources suffice, resourcesCost stays null. Otherwise it holds the converted
            // price of only the missing part. The full build cost is returned either way.
            if ( _dataCenter.PlayerModel.Resources.IsEnough( itemCost, out deficitResources ) )
            {
                return itemCost;
            }
            resourcesCost = PlayerResources.Create( _sharedLogic.Queries.GetResourcesCost( deficitResources.GetData() ) );
            return itemCost;
        }

        public List<ItemDetailsEntry> GetDetailsInfo( bool upgrade )
        {
            var dataList = new List<ItemDetailsEntry>();
            // Upgrade details need a next level. For example, with 3 levels and Level 2, 3 < 3
            // fails, so the current-level info with hero boosts is shown instead.
            if ( upgrade && Level + 1 < Def.levels.Length )
            {
                AddUpgradeDetailsItems( dataList, Def.levels[Level + 1] );
            }
            else
            {
                var heroesStats = GetTotalHeroSkillStats();
                AddInfoDetailsItems( dataList, heroesStats, null );
            }
            return dataList;
        }

        protected virtual void AddInfoDetailsItems(List<ItemDetailsEntry> list,
            List<KeyValuePair<string, MapObjectStats>> affectingHeroStats, MapObjectStats clanStats)
        {
            SkillIncreaseData healthIncrease = null;
            // Clan and hero boosts are summed into one stats object. Their health values are
            // percentages of the level's base health, while the perk value is multiplied in
            // directly.
            var heroesStats = MergeStats(clanStats, affectingHeroStats.Select(kvp => kvp.Value));
            var extraHealthOfLevel = LevelDef.health * GetPerkHealthValue();
            if ( heroesStats.health > 0 || extraHealthOfLevel > 0 )
            {
                // With base health 1000, a merged hero health of 10 and a perk of 0.05,
                // accHealthOfLevel is 100 and extraHealthOfLevel is 50, so the shown increase is
                // 150 after SmartRound. Each hero's own share is computed the same way from that
                // hero's stats alone.
                var accHealthOfLevel = LevelDef.health * GetHealth( heroesStats ) / 100;
                var individualIncrease = affectingHeroStats.Where( stat => GetHealth( stat.Value ) > 0 )
                    .Select( kvp => new KeyValuePair<string, float>( kvp.Key, LevelDef.health * GetHealth( kvp.Value ) / 100 ) );
                healthIncrease = new SkillIncreaseData( (accHealthOfLevel + extraHealthOfLevel).SmartRound(), extraHealthOfLevel + GetHealth( clanStats ), individualIncrease );
            }
            // The health row is omitted only when the level has no health and there is no boost.
            if ( LevelDef.health > 0 || healthIncrease != null )
            {
                list.Add( new ItemDetailsEntry( Locale.TryGet( "health" ),
                    "health",
                    Formatter.SplitNumber( (long)LevelDef.health ),
                    Locale.TryGet( "tooltip_building_health" ),
                    healthIncrease ) );
            }
        }

        protected float GetHealth(MapObjectStats stats)
        {
            // Null-safe because ApplySkill returns null for heroes whose skill does not apply.
            return stats != null ? stats.health : 0;
        }

        protected virtual void AddUpgradeDetailsItems(List<ItemDetailsEntry> list, MapItemLevelDef nextLevelDef)
        {
            InfoDetailsIncreaseData healthIncrease = null;
            // Shows the gain to the next level; 1000 to 1200 shows +200. No increase is shown when
            // health stays the same or drops.
            var healthDiff = nextLevelDef.health - LevelDef.health;
            if ( healthDiff > 0 )
            {
                healthIncrease = Formatter.SplitNumber( (long)healthDiff );
            }
            if ( LevelDef.health > 0 || healthIncrease != null )
            {
                list.Add( new ItemDetailsEntry( Locale.TryGet( "health" ),
                    "health",
                    Formatter.SplitNumber( (long)LevelDef.health ),
                    Locale.TryGet( "tooltip_building_health" ),
                    healthIncrease ) );
            }
        }

        private List<KeyValuePair<string, MapObjectStats>> GetTotalHeroSkillStats()
        {
            var stats = new List<KeyValuePair<string, MapObjectStats>>();
            // Collects one entry per hero affecting this item, keyed by hero name. The value is
            // the ApplySkill result, which may be null. The cast throws if the hero's battle skill
            // is not a BuildingBoost.
            var heroes = _dataCenter.MapModel.HeroEffectManager.GetAffectingHeroes( ItemId );
            foreach ( var hero in heroes )
            {
                var heroModel = _dataCenter.HeroesModel.CurrentLocationHeroes[hero];
                stats.Add( new KeyValuePair<string, MapObjectStats>( heroModel.Def.name, ApplySkill( (BuildingBoost)heroModel.BattleSkillDef, heroModel.CalculateSkillPowerForView() ) ) );
            }
            return stats;
        }

        protected MapObjectStats MergeStats(MapObjectStats clanStats, IEnumerable<MapObjectStats> heroStats)
        {
            // Accumulates into a fresh object; null clan stats or a null sequence are skipped.
            var total = new MapObjectStats();
            if ( clanStats != null )
            {
                total.merge( clanStats );
            }
            if ( heroStats != null )
            {
                foreach ( var stat in heroStats )
                {
                    total.merge( stat );
                }
            }
            return total;
        }

        protected virtual void OnLevelChanged(int level)
        {
            // Level is stored before the event is raised, so listeners reading LevelDef see the
            // new level.
            Level = level;
            if ( LevelChanged != null )
            {
                LevelChanged( ItemId );
            }

            CheckUpgradeStatusChanged();
        }

        /// <summary>
        /// Player level, HQ level and resource changes can each alter the upgrade restrictions, so
        /// these handlers only recheck CanUpgrade.
        /// </summary>
        protected virtual void OnPlayerLevelChanged(int level)
        {
            CheckUpgradeStatusChanged();
        }

        protected virtual void OnHeadquartersLevelChanged( int level )
        {
            CheckUpgradeStatusChanged();
        }

        protected virtual void OnResourceChanged(string name, int value)
        {
            CheckUpgradeStatusChanged();
        }
        /// <summary>
        /// Overload for the clan resource event, whose value is nullable.
        /// </summary>
        private void OnResourceChanged( string name, int? value )
        {
            CheckUpgradeStatusChanged();
        }

        public virtual void Dispose()
        {
            // Both strategies are disposed and nulled before the event lists are cleared.
            DisposeTickingStateStrategy( ref _tickingStateStrategy );
            DisposeTickingStateStrategy( ref _damageStateStrategy );

            StateChanged = null;
            DamageStateChanged = null;
            CoordsChanged = null;
            LevelChanged = null;

            _dataCenter.PlayerModel.LevelChanged -= OnPlayerLevelChanged;
            // Handlers are removed from both resource sources whatever was subscribed. Removing a
            // handler that was never added does nothing for a standard event.
            _dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
            if ( _sharedLogic.Clan != null &&
                _sharedLogic.Clan.resources != null )
            {
                _sharedLogic.Clan.resources.ItemChanged -= OnResourceChanged;
            }
            _dataCenter.MapModel.HeadquartersLevelChanged -= OnHeadquartersLevelChanged;
        }

        protected void OnStateChanged(MapItemState mapItemState)
        {
            // Captured before State is replaced, so that InitTickingStrategy can tell a completed
            // build apart from other transitions into idle.
            bool wasBuilding = State != null && State.stateId == "building";
            State = mapItemState;
            // StateDef comes from the current level's state table, so the level must contain an
            // entry for this state id.
            StateDef = LevelDef.states[State.stateId];
            InitTickingStrategy(wasBuilding);
            if ( StateChanged != null )
            {
                StateChanged( ItemId );
            }

            CheckUpgradeStatusChanged();
        }

        protected void InitTickingStrategy( bool wasBuilding )
        {
            // The old timer is always disposed first, so at most one state strategy runs.
            DisposeTickingStateStrategy( ref _tickingStateStrategy );

            switch ( State.stateId )
            {
                case "idle":
                    _tickingStateStrategy = null;
                    // Only a building-to-idle transition counts as building completion; finishing
                    // an upgrade does not raise this event.
                    if ( wasBuilding && BuildingComplete != null )
                    {
                        BuildingComplete( ItemId );
                    }
                    break;
                case "building":
                    // A missing build duration becomes 0.
                    _tickingStateStrategy = new BuildStrategy( this, _sharedLogic, _dataCenter, _tickScheduler, Def.buildDuration.HasValue ? Def.buildDuration.Value : 0 );
                    break;
                case "upgrade":
                    // Uses the upgrade duration of the current, pre-upgrade LevelDef.
                    _tickingStateStrategy = new UpgradeStrategy( this, _sharedLogic, _dataCenter, _tickScheduler, LevelDef.upgrade.duration );
                    break;
                default:
                    // Subclass hook; the base version creates nothing, so the strategy stays null.
                    InitSpecialStateStrategy( State );
                    break;
            }
        }

        private void OnDamageStateChanged(MapItemDamageState damageState)
        {
            DamageState = damageState;
            DisposeTickingStateStrategy( ref _damageStateStrategy );

            // A null damage state clears the damage timer without replacing it.
            if ( damageState != null && _mapItemLocation != null )
            {
                _damageStateStrategy = _mapItemLocation.CreateDamageStrategy( this );
            }

            if ( DamageStateChanged != null )
            {
                DamageStateChanged( ItemId );
            }

            CheckUpgradeStatusChanged();
        }

        protected virtual void InitSpecialStateStrategy( MapItemState mapItemState )
        {
        }

        public bool IsMapItemIgnoredInBattle()
        {
            // These battle types are not placed on the battle map and skip its updates on a move.
            return Def.battleType == "Obstacle" || Def.battleType == "None";
        }

        private void OnCoordsChanged( lanvetor.evtedor.vector.Vector coords )
        {
            Vector2 newCoords = Converter.VectorToVector2( coords );

            // The old footprint must be removed using Coords and Size before InitializeCoords
            // overwrites them; otherwise the old cells would stay occupied.
            _obstaclesController.RemoveItemFromWorldMap( Coords, Size );
            _obstaclesController.AddItemToWorldMap( newCoords, Size, true );

            if ( IsMapItemIgnoredInBattle() == false )
            {
                // Receives the raw game-data coordinates rather than the converted Vector2.
                _dataCenter.MapModel.BattleMapHelper.moveItem( ItemId, coords.x, coords.y );
            }
            InitializeCoords( newCoords );
        }

        private void InitializeCoords( Vector2 coords )
        {
            // Size is refreshed from Def.size on every coordinate update.
            Size = Def.size;
            Coords = coords;
            if ( CoordsChanged != null )
            {
                CoordsChanged( Coords );
            }
        }

        public virtual string GetPrefabId()
        {
            // Reads the same entry as StateDef, but looks it up again, so it reflects the current
            // Level and State.
            MapItemStateDef stateDef = MapItemDef.levels[Level].states[State.stateId];
            return stateDef.prefabId;
        }

        public virtual string GetExtraPrefabId()
        {
            MapItemStateDef stateDef = MapItemLevelDef.states[State.stateId];
            return stateDef.extraPrefabId;
        }

        public virtual string GetDestroyedPrefabId()
        {
            return MapItemDef.destroyedPrefabId;
        }

        public virtual string GetObjectNameText()
        {
            // T is constrained to MapItemDef, so this is empty only when Def is null.
            return MapItemDef == null ? string.Empty : Locale.TryGet( MapItemDef.name );
        }

        public virtual string GetObjectImage()
        {
            return null;
        }

        public virtual string GetObjectLevelText()
        {
            // Level is zero-based, so Level 0 displays as level 1.
            return Locale.TryGet( "formated_level", Level + 1 );
        }

        public virtual string GetObjectBonusText()
        {
            return null;
        }

        public long GetElapsedStateTime()
        {
            if ( _tickingStateStrategy != null )
            {
                return _tickingStateStrategy.GetElapsedTime();
            }
            // Without a timer, elapsed time is measured from State.startTime. With no State it is
            // the raw current time.
            return (long)(_sharedLogic.TimeProvider.GetTime() - (State != null ? State.startTime : 0));
        }

        public long GetRemainingStateTime()
        {
            return _tickingStateStrategy == null ? 0 : _tickingStateStrategy.GetRemainingTime();
        }

        public long GetDurationStateTime()
        {
            return _tickingStateStrategy == null ? 0 : _tickingStateStrategy.GetDuration();
        }

        public float GetPerkDamageValue()
        {
            // Perk bonuses do not apply on a carrier.
            return GameStateManager.GameState.IsCarrier ? 0 : _mapItemLocation.GetPerksValue( "BuildingDamage", DefId );
        }

        public float GetPerkHealthValue()
        {
            return GameStateManager.GameState.IsCarrier ? 0 : _mapItemLocation.GetPerksValue( "BuildingHealth", DefId );
        }

        public PlayerResources GetUpgradeCost()
        {
            // No upgrade entry means a null cost is passed to Create.
            return PlayerResources.Create( LevelDef.upgrade == null ? null : LevelDef.upgrade.cost );
        }

        public PlayerResources GetInstantUpgradeCost()
        {
            Dictionary<string, int> resultCost = null;
            if ( LevelDef.upgrade != null )
            {
                // Copies the cost so that the def's dictionary is not changed. A positive duration
                // is added as a "time" resource and everything is converted to one price; Add
                // throws if the cost already has a "time" key.
                resultCost = new Dictionary<string, int>( LevelDef.upgrade.cost );
                if ( LevelDef.upgrade.duration > 0 )
                {
                    resultCost.Add( "time", LevelDef.upgrade.duration );
                }
                resultCost = _sharedLogic.Queries.GetResourcesCost( resultCost );
            }
            return PlayerResources.Create( resultCost );
        }

        public PlayerResources GetUpgradeCost(out PlayerResources resourcesCost, out PlayerResources deficitResources)
        {
            resourcesCost = null;
            var itemCost = GetUpgradeCost();
            if ( _dataCenter.PlayerModel.Resources.IsEnough( itemCost, out deficitResources ) )
            {
                return itemCost;
            }
            // Same contract as the build-cost overload: resourcesCost is null when enough,
            // otherwise the converted price of the deficit.
            resourcesCost = PlayerResources.Create( _sharedLogic.Queries.GetResourcesCost( deficitResources.GetData() ) );
            return itemCost;
        }

        public bool IsUpgradable
        {
            get
            {
                // With 5 levels, Level 4 is the last and gives false. Any lower level also needs
                // an upgrade entry.
                return Level < Def.levels.Length - 1 && Def.levels[Level].upgrade != null;
            }
        }

        public bool IsUpgrageRestrictedWithPlayerLevel()
        {
            RestrictionsDef restrictions = null;
            if ( MapItemLevelDef.upgrade != null )
            {
                restrictions = MapItemLevelDef.upgrade.restriction;
            }
            // Restricted only when a player level is required and the player is below it.
            return restrictions != null
                && restrictions.playerLevel != null
                && restrictions.playerLevel != null
                    ? _dataCenter.PlayerModel.Level < restrictions.playerLevel.Value
                    : false;
        }

        public bool IsUpgrageRestrictedWithClanLevel()
        {
            RestrictionsDef restrictions = null;
            if ( MapItemLevelDef.upgrade != null )
            {
                restrictions = MapItemLevelDef.upgrade.restriction;
            }
            // A required clan level with no clan counts as restricted. With a clan, the current
            // clan level is compared; for example, a requirement of 3 and clan level 2 gives true.
            return restrictions != null
                && restrictions.clanLevel != null
                    ? _sharedLogic.Clan != null
                        ? restrictions.clanLevel != null
                            ? _dataCenter.ClanManager.GetCurrentLevel() < restrictions.clanLevel.Value
                            : false
                        : true
                    : false;
        }

        public bool IsUpgrageRestrictedWithHeadquartesLevel()
        {
            RestrictionsDef restrictions = null;
            if ( MapItemLevelDef.upgrade != null )
            {
                restrictions = MapItemLevelDef.upgrade.restriction;
            }

            // A missing headquarters becomes -1, so any required headquarters level of 0 or more
            // blocks the upgrade.
            int hqLevel = _dataCenter.MapModel.HeadquartersModel != null
                ? _dataCenter.MapModel.HeadquartersModel.Level
                : -1;

            return restrictions != null
                && restrictions.headquarterLevel != null
                    ? hqLevel < restrictions.headquarterLevel.Value
                    : false;
        }

        public bool IsUpgrageRestrictedWithAcademyLevel()
        {
            RestrictionsDef restrictions = null;
            if ( MapItemLevelDef.upgrade != null )
            {
                restrictions = MapItemLevelDef.upgrade.restriction;
            }

            // A required academy level with no academy counts as restricted.
            var restirction = restrictions != null
                && restrictions.academyLevel != null
                    ? _dataCenter.MapModel.AcademyModel != null
                        ? restrictions.academyLevel != null
                            ? _dataCenter.MapModel.GetAcademyLevel() < restrictions.academyLevel.Value
                            : false
                        : true
                    : false;
            return restirction;
        }

        private bool IsUpgrageRestrictedWithResources()
        {
            // Off a carrier the player's stock is checked; on a carrier the clan's stock is
            // checked.
            if ( GameStateManager.GameState.IsCarrier == false )
            {
                return !_dataCenter.PlayerModel.Resources.IsEnough( GetUpgradeCost() );
            }

            PlayerResources deficitResources;
            return !_dataCenter.ClanManager.IsResourcesEnough( GetUpgradeCost(), out deficitResources );
        }

        private bool IsUpgrageRestrictedWithPlayerRole()
        {
            // The role check applies only on a carrier.
            if ( GameStateManager.GameState.IsCarrier == false )
            {
                return false;
            }

            return !_dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems();
        }

        public virtual bool CanUpgrade( bool checkEnoughResources = true )
        {
            // The terms short-circuit in order. Passing false skips only the final resource check;
            // all other restrictions still apply.
            return ( GameStateManager.GameState.IsLocation || GameStateManager.GameState.IsCarrier ) &&
                IsUpgradable &&
                State.stateId == "idle" &&
                IsDestroyed == false &&
                IsUpgrageRestrictedWithPlayerLevel() == false &&
                IsUpgrageRestrictedWithClanLevel() == false &&
                IsUpgrageRestrictedWithHeadquartesLevel() == false &&
                IsUpgrageRestrictedWithAcademyLevel() == false &&
                IsUpgrageRestrictedWithPlayerRole() == false &&
                ( checkEnoughResources == false || IsUpgrageRestrictedWithResources() == false );
        }

        protected void CheckUpgradeStatusChanged()
        {
            var canUpgrade = CanUpgrade();

            // The event is raised only on a change, and the stored status is updated afterwards.
            if ( canUpgrade != _lastUpgradeStatus )
            {
                if ( UpgradeStatusChanged != null )
                {
                    UpgradeStatusChanged( canUpgrade );
                }
                _lastUpgradeStatus = canUpgrade;
            }
        }

        public void Upgrade( bool instantly, bool spendReal )
        {
            // Captured before the request so that the event reports the one-based level being
            // upgraded from.
            int oldLevel = Level;
            PlayerResources cost = null;
            if ( GameStateManager.GameState.IsCarrier == false )
            {
                // The cost is computed only for the event below. Instant upgrades use the fully
                // converted price. Otherwise the missing part is swapped for its converted price;
                // with a cost of 100 gold and 60 owned, the result is 60 gold plus the price of 40
                // gold.
                if ( instantly )
                {
                    cost = GetInstantUpgradeCost();
                }
                else
                {
                    cost = PlayerResources.Create( LevelDef.upgrade.cost );

                    PlayerResources deficitResources;
                    if ( this._dataCenter.PlayerModel.Resources.IsEnough( cost, out deficitResources ) == false )
                    {
                        cost = cost - deficitResources + PlayerResources.Create( _sharedLogic.Queries.GetResourcesCost( deficitResources.GetData() ) );
                    }
                }
            }

            // The actual upgrade request; the level and state changes are applied later by the
            // item's event handlers.
            _mapItemLocation.StartMapItemUpgrade( ItemId, instantly, spendReal );

            if ( GameStateManager.GameState.IsCarrier == false )
            {
                var builgingUpgradeEvent = MellanoStats.CreateEvent<BuildingUpgradeEvent>( false );
                builgingUpgradeEvent.BuildingName = DefId;
                builgingUpgradeEvent.MarketType = Def.marketType;
                builgingUpgradeEvent.CostGold = cost.GetResource( "gold" );
                builgingUpgradeEvent.CostWood = cost.GetResource( "wood" );
                builgingUpgradeEvent.CostIron = cost.GetResource( "iron" );
                builgingUpgradeEvent.CostOil = cost.GetResource( "oil" );
                builgingUpgradeEvent.CostReal = cost.GetResource( "real" );
                // Integer division by 1000, so 90500 gives 90. Instant upgrades report 0.
                builgingUpgradeEvent.UpgradeTime = instantly ? 0 : LevelDef.upgrade.duration / 1000;
                builgingUpgradeEvent.CurrentBuildingCount = _dataCenter.MapModel.GetMapItemsCount( Def.type );
                builgingUpgradeEvent.MaxBuildingCount = _dataCenter.MapModel.GetMapItemsLimit( Def.type );
                builgingUpgradeEvent.BuildingLevel = oldLevel + 1;
                MellanoStats.SendEvent( builgingUpgradeEvent, null );
            }
        }
    }
}
