/*
 * Builds the battle's effect manager and loads every effect and projectile prefab it may need.
 * Start creates the manager under the battle group and gathers effect kinds from the common list
 * and from each action's effect. It takes projectile kinds from the actions and from
 * AttackVisualizers anywhere in the unit and map-item prefabs, so those two tasks must have
 * finished first. Each kind is loaded asynchronously and handed to the manager, and the task
 * completes when the last callback brings the count up to the total.
 */
using System;
using System.Collections.Generic;
using Elravan.Resources;
using Evtedor.Battle.Fx;
using Evtedor.Battle.Visualization;
using Evtedor.Initialization;
using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Makes the battle's effect manager and loads into it the effects the battle can show (those
    /// of its actions and of the events every battle has) and the projectiles its units,
    /// buildings and actions fire. Effect prefabs are "Effects/&lt;kind&gt;", projectile
    /// prefabs "Projectiles/&lt;kind&gt;".
    /// </summary>
    public class InitBattleEffectManagerTask : LoadingTask
    {
        /// <summary>
        /// Effects loaded for every battle, whatever actions it has.
        /// </summary>
        private static readonly BattleEffectType[] CommonEffects =
        {
            BattleEffectType.Touch, BattleEffectType.MapItemExplosion, BattleEffectType.Retreat,
            BattleEffectType.StartRetreat, BattleEffectType.Deploy, BattleEffectType.DeployMark,
            BattleEffectType.FreezeStun, BattleEffectType.Burn, BattleEffectType.Healing,
            BattleEffectType.Acidify, BattleEffectType.Shock
        };

        private readonly ExtractPreloadDataTask _extractTask;
        private readonly LoadUnitPrefabsTask _unitsTask;
        private readonly LoadMapItemPrefabsTask _mapItemsTask;
        /// <summary>
        /// _total is set in Start before any load begins; _loaded counts finished load callbacks.
        /// </summary>
        private int _total;
        private int _loaded;

        public InitBattleEffectManagerTask(ExtractPreloadDataTask extractTask, LoadUnitPrefabsTask unitsTask, LoadMapItemPrefabsTask mapItemsTask)
        {
            _extractTask = extractTask;
            _unitsTask = unitsTask;
            _mapItemsTask = mapItemsTask;
        }

        public BattleEffectManager EffectManager { get; private set; }

        public override string ErrorCode
        {
            get { return "IEM"; }
        }

        public override float Progress
        {
            // Returns -1 until Start has counted the work, and also when there was none; e.g. 3 of
            // 12 loaded gives 0.25.
            get { return _total > 0 ? (float)_loaded / _total : -1f; }
        }

        public override void Start()
        {
            EffectManager = new GameObject("BattleEffects").AddComponent<BattleEffectManager>();
            GameObjectManager.Instance.MoveToParent(GoType.Battle, EffectManager.transform);

            var effects = new List<BattleEffectType>(CommonEffects);
            var projectiles = new List<BattleProjectileType>();
            foreach (string name in _extractTask.Actions)
            {
                // A name that gives no action is skipped.
                BattleAction action = BattleAction.Create(name);
                if (action == null)
                    continue;
                // Keeps the list free of duplicates; an action without an effect adds None here,
                // which is taken out below.
                if (!effects.Contains(action.Effect))
                    effects.Add(action.Effect);
                AddProjectile(projectiles, action.Projectile);
            }
            var prefabs = new List<GameObject>(_unitsTask.Prefabs);
            prefabs.AddRange(_mapItemsTask.Prefabs);
            foreach (GameObject prefab in prefabs)
            {
                // Passing true includes inactive children, so visualizers on disabled sub-objects
                // still count.
                foreach (AttackVisualizer visualizer in prefab.GetComponentsInChildren<AttackVisualizer>(true))
                    AddProjectile(projectiles, visualizer.Projectile);
            }
            // Because effects holds no duplicates, this removes the only None entry there can be.
            effects.Remove(BattleEffectType.None);

            _total = effects.Count + projectiles.Count;
            // With nothing to load no callback would ever fire, so the task has to complete here.
            if (_total == 0)
            {
                OnComplete();
                return;
            }
            foreach (BattleEffectType type in effects)
            {
                // Copies the loop variable so each lambda keeps its own kind; in older C# the
                // foreach variable is shared across iterations.
                BattleEffectType effect = type;
                Load("Effects/" + effect, prefab => EffectManager.AddEffectPrefab(effect, prefab));
            }
            foreach (BattleProjectileType type in projectiles)
            {
                BattleProjectileType projectile = type;
                Load("Projectiles/" + projectile, prefab => EffectManager.AddProjectilePrefab(projectile, prefab));
            }
        }

        private static void AddProjectile(List<BattleProjectileType> projectiles, BattleProjectileType projectile)
        {
            if (projectile != BattleProjectileType.None && !projectiles.Contains(projectile))
                projectiles.Add(projectile);
        }

        private void Load(string name, Action<GameObject> onLoaded)
        {
            ResourceStorage.Instance.Get<GameObject>(name).GetAsset(prefab =>
            {
                onLoaded(prefab);
                // Callbacks may arrive in any order; only the one that brings _loaded to _total
                // completes the task, which is why _total must be set before the first Load.
                if (++_loaded == _total)
                {
                    OnComplete();
                }
            });
        }
    }
}
