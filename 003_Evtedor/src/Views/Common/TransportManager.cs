/*
 * Sends one transport object per group of resources that the subclass names. It fetches a prefab
 * asynchronously, puts a PickupView on the instance and sets it moving along the subclass's path.
 * GetTribute decides per group whether to send a new transport, reload one already on its way or
 * do nothing. A tap on a transport collects it and hands it to the subclass through
 * OnTributeCollected. Dispose destroys every transport and releases every asset handle that was
 * fetched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// Sends transport (boats, helicopters) along the island's path with the rewards waiting for
    /// the player, one transport a group of resources; a tap on a waiting one unloads it.
    /// </summary>
    public abstract class TransportManager : IDisposable
    {
        protected readonly DataCenter _dataCenter;
        /// <summary>
        /// Transports sent so far, collected ones included; entries Unity has destroyed are pruned
        /// each time a new one is added.
        /// </summary>
        protected readonly List<PickupView> _transport = new List<PickupView>();

        private readonly EffectsController _effectsController;
        /// <summary>
        /// Every asset handle fetched by SendTransport, one per transport sent, released in
        /// Dispose.
        /// </summary>
        private readonly List<IResource<GameObject>> _resources = new List<IResource<GameObject>>();

        protected TransportManager(DataCenter dataCenter, EffectsController effectsController)
        {
            _dataCenter = dataCenter;
            _effectsController = effectsController;
        }

        /// <summary>
        /// Name of the asset to load, and also the name of the empty object made when the asset
        /// gives no prefab.
        /// </summary>
        protected abstract string PrefabName { get; }

        protected abstract TransportPath GetPath();

        /// <summary>The groups of resources, one transport each.</summary>
        protected abstract IEnumerable<IEnumerable<string>> TributeResources { get; }

        public abstract void TryGetTribute();

        protected abstract void OnTributeCollected(PickupView transport, string[] collectingResources);

        /// <summary>Transport can come once the island is there.</summary>
        protected bool Ready
        {
            get { return _dataCenter.LocationView.Loaded; }
        }

        protected bool IsAllTransportCollected
        {
            // True for an empty list, so having sent no transport counts as all collected.
            get { return _transport.All(p => p.Collected); }
        }

        /// <summary>
        /// Sends a transport for each group that can be collected and has none on the way yet; a
        /// transport already carrying the group takes it (so does any when rewards were there before).
        /// </summary>
        protected void GetTribute(bool hadRewards)
        {
            // The groups are copied first, so the subclass's sequence is walked only once.
            foreach (IEnumerable<string> group in TributeResources.ToList())
            {
                string[] resTypes = group.ToArray();
                IEnumerable<string> collectable;
                IEnumerable<string> overfilled;
                // The base version accepts every group; subclasses can refuse one, which then gets
                // no transport.
                if (!CanCollectTribute(resTypes, out collectable, out overfilled))
                {
                    continue;
                }
                PickupView existing = GetExistingPickup(resTypes);
                // A transport still on its way takes over the group's current resources instead of
                // a second one being sent.
                if (existing != null && !existing.Collected)
                {
                    existing.SetResources(resTypes);
                    continue;
                }
                // This only applies when an override of GetExistingPickup returns an already
                // collected transport; the base version never does.
                if (hadRewards && existing != null)
                {
                    continue;
                }
                SendTransport(resTypes);
            }
        }

        protected virtual bool CanCollectTribute(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources,
            out IEnumerable<string> overfilledResources)
        {
            collectableResources = resTypes;
            overfilledResources = new string[0];
            return true;
        }

        protected virtual PickupView GetExistingPickup(string[] resTypes)
        {
            // Matches only an uncollected transport with the same types in the same order, so
            // ["gold", "wood"] does not match ["wood", "gold"].
            return _transport.FirstOrDefault(p => !p.Collected && p.Resources.SequenceEqual(resTypes));
        }

        protected void ShowCollectEffect(PickupView transport, Dictionary<string, int> amounts)
        {
            // Without an effects controller the collection shows no effect.
            if (_effectsController == null)
            {
                return;
            }
            foreach (var amount in amounts)
            {
                _effectsController.ShowResourceEffect(transport.transform.position, amount.Key, amount.Value);
            }
        }

        private void SendTransport(string[] resTypes)
        {
            // The asset arrives through a callback, so the new transport is in _transport only
            // once the callback has run.
            var resource = ResourceStorage.Instance.Get<GameObject>(PrefabName);
            _resources.Add(resource);
            resource.GetAsset(prefab =>
            {
                // A missing prefab still gives a transport: an empty object that gets a PickupView
                // added below.
                GameObject go = prefab != null ? (GameObject)UnityEngine.Object.Instantiate(prefab) : new GameObject(PrefabName);
                GameObjectManager.Instance.MoveToParent(GoType.Location, go.transform);
                PickupView pickup = go.GetComponent<PickupView>();
                if (pickup == null)
                {
                    pickup = go.AddComponent<PickupView>();
                }
                // The subclass gives a new path for each transport sent.
                pickup.Init(GetPath().GetPath(), resTypes);
                pickup.Clicked += OnPickupClicked;
                _transport.RemoveAll(p => p == null);
                _transport.Add(pickup);
            });
        }

        private void OnPickupClicked(PickupView pickup)
        {
            // The transport is marked collected before the subclass gets it, so GetExistingPickup
            // no longer matches it.
            pickup.Collect();
            OnTributeCollected(pickup, pickup.Resources);
        }

        public virtual void Dispose()
        {
            foreach (PickupView pickup in _transport)
            {
                if (pickup != null)
                {
                    // The click handler is removed before the object is destroyed.
                    pickup.Clicked -= OnPickupClicked;
                    UnityEngine.Object.Destroy(pickup.gameObject);
                }
            }
            _transport.Clear();
            foreach (var resource in _resources)
            {
                resource.Dispose();
            }
            _resources.Clear();
        }
    }
}
