/*
 * Shows builder characters walking to map items that are under construction. UpdateBuilders
 * decides this per item: a building item with no slot that isn't destroyed gets a builder, and
 * otherwise its builder ends work. A builder registered at the base is reused. If there is none,
 * the Builder prefab is loaded asynchronously, and removals requested during the load are
 * remembered so that no instance is made when the load finishes. Init must supply the base before
 * AddBuilder runs, because AddBuilder reads the base's item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Common;
using Evtedor.Models;
using UnityEngine;

namespace Evtedor.Views.Common
{
    class BuildersManager : IDisposable
    {
        private const string _builderPrefabName = "Builder";

        private readonly List<BuilderView> _activeBuilders = new List<BuilderView>();
        private IMapItemView _buildersBase;
        /// <summary>
        /// Item ids whose builder must not be created when the pending load finishes.
        /// </summary>
        private List<int> _buildersForRemove = new List<int>();
        /// <summary>
        /// Item id whose builder prefab is loading; null when no load is pending.
        /// </summary>
        private int? _loadingItemId;

        private IResource<GameObject> _resource;

        public void Init(IMapItemView buildersBase)
        {
            _buildersBase = buildersBase;
        }

        public bool IsInitialized
        {
            get { return _buildersBase != null; }
        }

        public void UpdateBuilders(int mapItemId, IMapItemView view)
        {
            if (view != null && view.IsBuilding && string.IsNullOrEmpty(view.SlotId) && !view.Model.IsDestroyed)
            {
                AddBuilder(view, view);
            }
            else
            {
                // Only the first builder of this item that isn't keyed to the base is ended; a
                // match on the base's own id keeps the scan going.
                foreach (var b in _activeBuilders)
                {
                    if (b.MapItemId != mapItemId) continue;
                    if (_buildersBase == null || b.MapItemId != _buildersBase.ItemId)
                    {
                        b.EndWork(_buildersBase);
                        return;
                    }
                }

                // The prefab is still loading for this item, so the removal is queued for the load
                // callback.
                if (_loadingItemId == mapItemId)
                    _buildersForRemove.Add(mapItemId);
            }
        }

        public void Dispose()
        {
            _buildersBase = null;
            foreach (var b in _activeBuilders)
            {
                b.Released -= OnBuilderReleased;
                UnityEngine.Object.Destroy(b.gameObject);
            }

            _activeBuilders.Clear();
            DisposeBuilderResource();
        }

        private void AddBuilder(IMapItemView targetMapItemView, IMapItemView startMapItemView)
        {
            // A builder keyed to the base's item id is reused and starts work from where it
            // stands.
            var builderView = _activeBuilders.FirstOrDefault(b => b.MapItemId == _buildersBase.ItemId);
            if (builderView != null)
            {
                builderView.StartWork(targetMapItemView, null);
                return;
            }

            // A new load drops the previous resource and any queued removals, so only the latest
            // item is tracked.
            DisposeBuilderResource();
            _buildersForRemove.Clear();
            _loadingItemId = targetMapItemView.ItemId;

            _resource = ResourceStorage.Instance.Get<GameObject>(_builderPrefabName);
            _resource.GetAsset(builderPrefab =>
            {
                _loadingItemId = null;
                // The item stopped building while the prefab loaded, so no builder is created.
                if (_buildersForRemove.Contains(targetMapItemView.ItemId))
                {
                    _buildersForRemove.Remove(targetMapItemView.ItemId);
                    return;
                }

                var builderGo = UnityEngine.Object.Instantiate(builderPrefab) as GameObject;
                GameObjectManager.Instance.MoveToParent(GoType.Location, builderGo.transform);
                // The suffix is the number of active builders at creation time, e.g. Builder_0 for
                // the first.
                builderGo.name = "Builder_" + _activeBuilders.Count;
                builderView = builderGo.GetComponent<BuilderView>();
                builderView.StartWork(targetMapItemView, startMapItemView);
                builderView.Released += OnBuilderReleased;
                _activeBuilders.Add(builderView);
            });
        }

        private void OnBuilderReleased(BuilderView builder)
        {
            // A released builder leaves the list, so it is neither reused nor destroyed by
            // Dispose.
            builder.Released -= OnBuilderReleased;
            _activeBuilders.Remove(builder);
        }

        private void DisposeBuilderResource()
        {
            if (_resource != null)
            {
                _resource.Dispose();
                _resource = null;
            }
        }
    }
}
