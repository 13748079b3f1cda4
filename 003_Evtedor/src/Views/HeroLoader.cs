using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;

namespace Evtedor.Views
{
    /// <summary>
    /// Loads a hero's model into a container, in place of the one there before. A load asked for
    /// later, or stopped, leaves the earlier one unused. Complete gets the new model.
    /// </summary>
    public class HeroLoader
    {
        private readonly DataCenter _dataCenter;
        private readonly Transform _container;
        private readonly bool _clearContainer;
        private IResource<GameObject> _resource;
        private GameObject _hero;

        public event Action<GameObject> Complete;

        /// <summary>With clearContainer, whatever else the container holds goes with the old hero.</summary>
        public HeroLoader(DataCenter dataCenter, Transform container, bool clearContainer)
        {
            _dataCenter = dataCenter;
            _container = container;
            _clearContainer = clearContainer;
        }

        public void LoadHero(string heroId)
        {
            StopLoadingHero();
            var resource = ResourceStorage.Instance.Get<GameObject>(_dataCenter.Defs.heroes[heroId].prefabId);
            _resource = resource;
            resource.GetAsset(prefab =>
            {
                if (_resource != resource || _container == null)
                {
                    return;
                }
                RemoveHero();
                _hero = prefab != null ? prefab.InstantiateInParent(_container) : new GameObject(heroId);
                if (prefab == null)
                {
                    _hero.transform.InitializeParent(_container);
                }
                if (Complete != null)
                {
                    Complete(_hero);
                }
            });
        }

        public void StopLoadingHero()
        {
            if (_resource != null)
            {
                _resource.Dispose();
                _resource = null;
            }
        }

        public void RemoveHero()
        {
            if (_clearContainer && _container != null)
            {
                foreach (Transform child in _container)
                {
                    UnityEngine.Object.Destroy(child.gameObject);
                }
            }
            else if (_hero != null)
            {
                UnityEngine.Object.Destroy(_hero);
            }
            _hero = null;
        }
    }
}
