using System;
using System.Collections.Generic;
using Effects;
using Elravan.Resources;
using Evtedor.Battle.View;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Common
{
    /// <summary>
    /// What a map item's prefab says about its look: where its menu sits (TopGuiAnchor), its
    /// ground plane and the terrain under it, its sounds, and which effect prefab goes where.
    /// </summary>
    public class ViewData : MonoBehaviour
    {
        [SerializeField]
        private Vector3 _topGuiAnchor;
        [SerializeField]
        private GameObject _groundPlane;
        [SerializeField]
        private BattleAudio _battleAudio = new BattleAudio();
        [SerializeField]
        private List<EffectLink> _effects;
        [SerializeField]
        private string _terrainPrefabPrefix = "Terrain/";

        private Dictionary<EffectType, EffectLink> _links;
        private string _terrainType;
        private GameObject _terrain;

        public Vector3 TopGuiAnchor
        {
            get { return _topGuiAnchor; }
        }

        public GameObject GroundPlane
        {
            get { return _groundPlane; }
        }

        public BattleAudio BattleAudio
        {
            get { return _battleAudio; }
        }

        /// <summary>The effect links by type; of two links of one type the last wins.</summary>
        public Dictionary<EffectType, EffectLink> Links
        {
            get
            {
                if (_links == null)
                {
                    _links = new Dictionary<EffectType, EffectLink>();
                    foreach (EffectLink link in _effects)
                    {
                        _links[link.EffectType] = link;
                    }
                }
                return _links;
            }
        }

        /// <summary>The effect's prefab: the linked one, else the one named after the type.</summary>
        public string GetPrefabName(EffectType type)
        {
            EffectLink link;
            if (Links.TryGetValue(type, out link) && link.EffectPrefabName != null && !string.IsNullOrEmpty(link.EffectPrefabName.Name))
            {
                return link.EffectPrefabName.Name;
            }
            return type.ToString();
        }

        public void SetTerrainType(string terrainType)
        {
            _terrainType = terrainType;
        }

        /// <summary>
        /// Puts the terrain of the set type on the ground plane (the prefab prefix plus the type);
        /// onLoaded runs once it is there, or at once when there is no terrain to load.
        /// </summary>
        public void LoadTerrain(Action onLoaded)
        {
            if (string.IsNullOrEmpty(_terrainType) || _groundPlane == null)
            {
                if (onLoaded != null)
                {
                    onLoaded();
                }
                return;
            }
            ResourceStorage.Instance.Get<GameObject>(_terrainPrefabPrefix + _terrainType).GetAsset(prefab =>
            {
                if (_terrain != null)
                {
                    Destroy(_terrain);
                }
                if (prefab != null && this != null)
                {
                    _terrain = prefab.InstantiateInParent(_groundPlane.transform);
                }
                if (onLoaded != null)
                {
                    onLoaded();
                }
            });
        }

        /// <summary>Takes another item's ground plane (a ruin keeps the ground of its building).</summary>
        public void UpdatePlane(GameObject groundPlane)
        {
            if (groundPlane == null)
            {
                return;
            }
            if (_groundPlane != null)
            {
                Destroy(_groundPlane);
            }
            _groundPlane = groundPlane.InstantiateInParent(transform);
        }
    }
}
