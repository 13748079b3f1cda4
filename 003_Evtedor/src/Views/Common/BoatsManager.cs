/*
 * Delivers clan war rewards to the player by boat, using the boat prefab from the level def of the
 * map's dock and the route from the location's BoatsPath. Reward types are cached from PlayerModel
 * when ClanWarRewardGot fires or TryGetTribute runs, and they all travel together as one group.
 * When a boat is picked up, the whole reward is collected at once and the gain per resource is
 * shown. Once every transport is collected, they depart in order. Init must run after construction
 * to subscribe to the event, and Dispose unsubscribes.
 */
using System.Linq;
using Evtedor.Gui;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Views.Common
{
    public class BoatsManager : TransportManager
    {
        /// <summary>
        /// Resource type keys of the last reward dictionary seen; null when there was none.
        /// </summary>
        private string[] _tributeResources;
        /// <summary>
        /// True when that dictionary had at least one entry; cleared as soon as a collection
        /// starts.
        /// </summary>
        private bool _rewardExist;

        public BoatsManager(DataCenter dataCenter, Behaviours.EffectsController effectsController) :
            base(dataCenter, effectsController)
        {
        }

        public void Init()
        {
            _dataCenter.PlayerModel.ClanWarRewardGot += OnGotClanTribute;
        }

        protected override string PrefabName
        {
            get
            {
                // Only the first dock found on the map decides the prefab.
                var dockLevel = GetDockLevelDef();
                return dockLevel.boatPrefabId;
            }
        }

        private DockLevelDef GetDockLevelDef()
        {
            var model = _dataCenter.MapModel.GetMapItems<Models.DockModel>().FirstOrDefault();
            return model.LevelDef;
        }

        protected override TransportPath GetPath()
        {
            return _dataCenter.LocationView.GetTransportPath<BoatsPath>();
        }

        protected override System.Collections.Generic.IEnumerable<System.Collections.Generic.IEnumerable<string>> TributeResources
        {
            get
            {
                // A single group holding every reward type, so one boat carries the whole reward.
                return new System.Collections.Generic.List<System.Collections.Generic.IEnumerable<string>>
            {
                _tributeResources
            };
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            _dataCenter.PlayerModel.ClanWarRewardGot -= OnGotClanTribute;
        }

        public override void TryGetTribute()
        {
            if (!Ready) return;
            // The cache is refreshed from the player's current rewards before deciding whether a
            // trip is needed.
            UpdateTributeResources(_dataCenter.PlayerModel.ClanWarRewards);
            if (!_rewardExist) return;
            GetTribute(true);
        }

        protected override void OnTributeCollected(PickupView transport, string[] collectingResources)
        {
            _rewardExist = false;
            // Amounts are recorded before collecting so that the difference afterwards is the real
            // gain, e.g. 100 before and 150 after shows 50.
            var prevValues = collectingResources.ToDictionary(resType => resType,
                    resType => _dataCenter.PlayerModel.GetResource(resType));

            _dataCenter.PlayerModel.CollectClanWarReward();

            var resDiff = collectingResources.ToDictionary(resType => resType, 
                resType => _dataCenter.PlayerModel.GetResource(resType) - prevValues[resType]);

            ShowCollectEffect(transport, resDiff);
            TryGetTribute();
            if (!IsAllTransportCollected)
                return;
            var jetType = false;
            int i = 0;
            // Indices start at 1 and rise per transport; once a transport with Slowdown is met,
            // jetType stays true for it and every later one.
            foreach (var p in _transport)
            {
                if (p.Slowdown)
                    jetType = true;
                p.Depart(++i, jetType);
            }
        }

        private void UpdateTributeResources(System.Collections.Generic.Dictionary<string, int> resources)
        {
            if (resources != null)
            {
                _rewardExist = resources.Count > 0;
                _tributeResources = resources.Keys.ToArray();
            }
            else
            {
                _rewardExist = false;
                _tributeResources = null;
            }
        }

        private void OnGotClanTribute(System.Collections.Generic.Dictionary<string, int> resources)
        {
            var prevResTypes = _tributeResources;
            UpdateTributeResources(resources);
            // Tells GetTribute whether rewards were already cached before this event.
            var hadRewards = prevResTypes != null && prevResTypes.Length > 0;
            
            if (resources == null) return;
            if (Ready)
                GetTribute(hadRewards);
        }

        protected override PickupView GetExistingPickup(string[] resTypes)
        {
            // Every resource set maps to the first transport, whatever types are asked for.
            return _transport.FirstOrDefault();
        }
    }
}
