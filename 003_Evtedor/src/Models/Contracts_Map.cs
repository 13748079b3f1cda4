/*
 * Map item model contracts. IMapItemModel exposes a placed item's defs, id, grid coordinates,
 * size, level, state and damage state, and raises events when these change. It also offers
 * operations to build, upgrade, move, speed up or abort the item, plus cost and display lookups,
 * and it is disposable. Timing is reported two ways: directly as long elapsed, remaining and
 * duration values, and through ITickingStateInfo objects for the current state and the damage
 * state. ITickingStateStrategy adds speed-up and abort to that info, and IRestrictionEntry is a
 * disposable that raises Satisfied.
 */
using Elravan.Common;
using System;
using System.Collections.Generic;
using evtedor.battle.skills;
using Evtedor.GlobalMap;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Evtedor.Gui.Data;
using Evtedor.Gui.Controllers;
using evtedor.battle;
using evtedor;
using UnityEngine;

namespace Evtedor.Models
{
    public interface IDefenseModel
    {
        /// <summary>
        /// CalculateDPS can be called with no argument, in which case skillModifiers is null.
        /// </summary>
        float CalculateDPS(MapObjectStats skillModifiers = null);

        int MinRange { get; }
        int MaxRange { get; }
    }

    public interface IMapItemModel : IDisposable
    {
        event Action<int> StateChanged;
        event Action<int> BuildingComplete;
        event Action<int> DamageStateChanged;
        event Action<Vector2> CoordsChanged;
        event Action<int> LevelChanged;
        event Action<bool> UpgradeStatusChanged;
        event Action BoundsChanged;

        bool IsDestroyed { get; }

        bool IsDamaged { get; }
        bool IsBuilding { get; }        
        string DefId { get; }

        MapItemDef MapItemDef { get; }
        MapItemLevelDef MapItemLevelDef { get; }

        int ItemId { get; }
        Vector2 Coords { get; }
        int Size { get; }
        int Level { get; }
        string SlotId { get; }       
        MapItemState State { get; }
        MapItemStateDef StateDef { get; }

        MapItemDamageState DamageState { get; }

        void FinishMapItemBuilding();
        void FinishMapItemUpgrade();
        void AbortMapItemBuilding();
        void Move(int x, int y);
        void Upgrade(bool instantly, bool spendReal);

        bool IsUpgradable { get; }

		bool IsMovable { get; }

        ITickingStateInfo TickingStateInfo { get; }
        ITickingStateInfo DamageStateInfo { get; }

        bool IsMapItemIgnoredInBattle();

        void Abort();
        void SpeedUp();
		void SpeedUpClanMapItem(int time);
        void SetObstacleController(ObstaclesController controller);
        PlayerResources GetBuildCost();
        PlayerResources GetUpgradeCost();
        PlayerResources GetInstantUpgradeCost();
        /// <summary>
        /// These overloads return a cost and also hand back a resource cost and a deficit through
        /// out parameters; the implementation must assign every out before it returns.
        /// </summary>
        PlayerResources GetBuildCost(out PlayerResources resourcesCost, out PlayerResources deficitResources);
        PlayerResources GetUpgradeCost(out PlayerResources resourcesCost, out PlayerResources deficitResources);
        List<ItemDetailsEntry> GetDetailsInfo(bool upgrade);
        string GetPrefabId();
        string GetExtraPrefabId();
        string GetDestroyedPrefabId();
        string GetObjectNameText();
        string GetObjectImage();
        string GetObjectLevelText();
        string GetObjectBonusText();
        bool IsUpgrageRestrictedWithPlayerLevel();
        bool IsUpgrageRestrictedWithClanLevel();
        bool IsUpgrageRestrictedWithHeadquartesLevel();
        /// <summary>
        /// ApplySkill takes a building boost and an int power and returns MapObjectStats, the same
        /// type that CalculateDPS accepts as skillModifiers.
        /// </summary>
        MapObjectStats ApplySkill(BuildingBoost skill, int power);
        bool CanUpgrade(bool checkEnoughResources = true);

        /// <summary>
        /// These three return long, while the matching ITickingStateInfo getters return int.
        /// </summary>
        long GetElapsedStateTime();
        long GetRemainingStateTime();
        long GetDurationStateTime();

        float GetPerkDamageValue();
        float GetPerkHealthValue();
    }

    public interface ITickingStateInfo
    {
        void SetDuration(int duration);
        bool Ticking { get; }

        StringsEntry SpeedUpEntry { get; }
        StringsEntry AbortEntry { get; }
        ButtonEntry ExtraButtonEntry { get; }
        PlayerResources GetSpeedUpCost();

        /// <summary>
        /// Takes a speed-up time as an int, alongside the plain GetSpeedUpCost.
        /// </summary>
        PlayerResources GetSpeedUpCostByTime(int speedupTime);

        int GetElapsedTime();
        int GetRemainingTime();
        int GetDuration();
    }

    public interface ITickingStateStrategy : IDisposable, ITickingStateInfo
    {
        void SpeedUp();
		void SpeedUpClanMapItem(int time);
        void Abort();
    }   

    public interface IRestrictionEntry : IDisposable
    {
        event Action Satisfied;
    }
}
