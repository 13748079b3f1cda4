using System;
using System.Collections.Generic;
using Evtedor.Battle.Fx;
using Evtedor.Battle.View;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evtedor.Battle
{
    /// <summary>
    /// Makes the battle's effects and projectiles from the prefabs loaded for the battle, and
    /// keeps the effects under itself so StopFX can find them by id. A kind with no prefab gets a
    /// blank object with the kind's own component.
    /// </summary>
    public class BattleEffectManager : MonoBehaviour
    {
        private static readonly Dictionary<BattleEffectType, Type> EffectComponents = new Dictionary<BattleEffectType, Type>
        {
            { BattleEffectType.Touch, typeof(BattleTouchEffect) },
            { BattleEffectType.MapItemExplosion, typeof(BattleTouchEffect) },
            { BattleEffectType.DeployMark, typeof(BattleTouchEffect) },
            { BattleEffectType.Retreat, typeof(BattleRetreatEffect) },
            { BattleEffectType.StartRetreat, typeof(BattleStartRetreatEffect) },
            { BattleEffectType.Deploy, typeof(BattleDeployEffect) },
            { BattleEffectType.Flare, typeof(BattleFlareEffect) },
            { BattleEffectType.Smoke, typeof(BattleSmokeEffect) },
            { BattleEffectType.Shock, typeof(BattleShockEffect) },
            { BattleEffectType.FreezeStun, typeof(BattleFreezeStunEffect) },
            { BattleEffectType.Burn, typeof(BattleBurnEffect) },
            { BattleEffectType.Healing, typeof(BattleHealingEffect) },
            { BattleEffectType.Acidify, typeof(BattleAcidifyEffect) }
        };

        private readonly Dictionary<BattleEffectType, GameObject> _effectPrefabs = new Dictionary<BattleEffectType, GameObject>();
        private readonly Dictionary<BattleProjectileType, GameObject> _projectilePrefabs = new Dictionary<BattleProjectileType, GameObject>();
        private readonly List<BattleEffect> _effects = new List<BattleEffect>();
        private string _locationId;

        public void SetLocation(string locationId)
        {
            _locationId = locationId;
            name = "BattleEffects_" + _locationId;
        }

        public void AddEffectPrefab(BattleEffectType type, GameObject prefab)
        {
            _effectPrefabs[type] = prefab;
        }

        public void AddProjectilePrefab(BattleProjectileType type, GameObject prefab)
        {
            _projectilePrefabs[type] = prefab;
        }

        /// <summary>
        /// The effect is made and initialised but not started. mapItems and units are the battle's
        /// views by id, for the effects that act on them.
        /// </summary>
        public BattleEffect CreateBattleEffect(BattleEffectType type, Vector3 position, evtedor.battle.State state, Dictionary<int, MapItem> mapItems, Dictionary<int, UnitView> units, haxe.root.Array args)
        {
            RemoveCompleteEffects();

            GameObject go = Make(_effectPrefabs, type, position);
            var effect = go.GetComponent<BattleEffect>();
            if (effect == null)
            {
                Type component;
                effect = (BattleEffect)go.AddComponent(EffectComponents.TryGetValue(type, out component) ? component : typeof(BattleEffect));
            }
            effect.Id = -1;
            _effects.Add(effect);

            effect.SetMapItems(mapItems);
            effect.SetUnits(units);
            effect.Init(state, args);
            return effect;
        }

        public void StopEffect(int id)
        {
            foreach (var effect in _effects.ToArray())
            {
                if (effect != null && effect.Id == id)
                {
                    effect.StopEffect();
                }
            }
        }

        /// <summary>
        /// A projectile from one point to the other, landing after hitDelay ms; the damage type
        /// says what it lands on, whose view shows the hit.
        /// </summary>
        public void LaunchProjectile(Vector3 from, Vector3 to, int hitDelay, BattleProjectileType type, BattleEffectDamageType damageType)
        {
            if (hitDelay <= 0 || type == BattleProjectileType.None)
            {
                // Nothing is in flight for an instant hit.
                return;
            }

            GameObject go = Make(_projectilePrefabs, type, from);
            var projectile = go.GetComponent<ProjectileBase>();
            if (projectile == null)
            {
                projectile = go.AddComponent<ProjectileObject>();
            }
            projectile.SetParticles(GetComponentInChildren<ProjectileParticleSystem>());
            projectile.Init(from, to, hitDelay);
            projectile.Launch();
        }

        private GameObject Make<T>(Dictionary<T, GameObject> prefabs, T type, Vector3 position)
        {
            GameObject prefab;
            GameObject go = prefabs.TryGetValue(type, out prefab) && prefab != null
                ? Object.Instantiate(prefab, position, Quaternion.identity) as GameObject
                : new GameObject(type.ToString());
            go.transform.SetParent(transform);
            go.transform.position = position;
            return go;
        }

        /// <summary>
        /// Finished effects that have hidden themselves are thrown away; deploy marks and flares
        /// stay until they are done.
        /// </summary>
        private void RemoveCompleteEffects()
        {
            for (int i = _effects.Count - 1; i >= 0; i--)
            {
                var effect = _effects[i];
                if (effect == null)
                {
                    _effects.RemoveAt(i);
                }
                else if (effect.IsComplete && !effect.gameObject.activeSelf && effect.transform.parent == transform)
                {
                    _effects.RemoveAt(i);
                    Destroy(effect.gameObject);
                }
            }
        }
    }
}
