/*
 * Delivers unused clan war resources with cargo helicopters, one group per resource type taken
 * from the clan manager. Before a trip, each type is checked against storage: a type that can't
 * take even one more unit is skipped, and a type that can't hold its full reward is also reported
 * as overfilled. On pickup, the reward for the single carried type is spent through the clan
 * manager. Its callback shows the measured gain, looks for the next tribute and sends the
 * helicopter away once it is collected.
 */
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Views.Common
{
    public class CargocoptersManager : TransportManager
    {
        public CargocoptersManager(DataCenter dataCenter, Behaviours.EffectsController effectsController)
            : base(dataCenter, effectsController)
        {
        }

        protected override string PrefabName
        {
            get { return "CargoDeliverer"; }
        }

        protected override TransportPath GetPath()
        {
            return _dataCenter.LocationView.GetTransportPath<CargocoptersPath>();
        }

        protected override IEnumerable<IEnumerable<string>> TributeResources
        {
            get
            {
                var res = _dataCenter.ClanManager.GetClanWarUnusedResources();
                // Each reward type becomes its own one-item group; with no rewards the result is
                // an empty list.
                return res != null
                    ? res.GetData().Keys.Select(res1 => (IEnumerable<string>)new[] { res1 })
                    : new List<IEnumerable<string>>();
            }
        }

        public override void TryGetTribute()
        {
            if (!Ready) return;
            GetTribute(true);
        }

        protected override bool CanCollectTribute(IEnumerable<string> resTypes, out IEnumerable<string> collectableResources,
            out IEnumerable<string> overfilledResources)
        {
            var collectables = new List<string>();
            var overfilles = new List<string>();

            var rewards = _dataCenter.ClanManager.GetClanWarUnusedResources();
            foreach (var resType in resTypes)
            {
                // A type can be both overfilled and collectable: overfilled when the full reward
                // doesn't fit, yet collectable while one unit still fits.
                if (_dataCenter.ClanManager.IsStorageFilledForTribute(resType, rewards[resType]))
                    overfilles.Add(resType);

                if (_dataCenter.ClanManager.IsStorageFilledForTribute(resType, 1)) continue;
                collectables.Add(resType);
            }

            collectableResources = collectables;
            overfilledResources = overfilles;
            return collectables.Count > 0;
        }

        protected override void OnTributeCollected(PickupView transport, string[] collectingResources)
        {
            // Each helicopter carries one resource type, so only the first is used.
            var resType = collectingResources.First();
            // The amount before spending, subtracted in the callback to show the gain.
            var prevValue = _dataCenter.ClanManager.GetResource(resType);
            _dataCenter.ClanManager.UseClanWarRewards(resType, () =>
            {
                var p = transport;
                ShowCollectEffect(p, new Dictionary<string, int> { 
                    {resType, _dataCenter.ClanManager.GetResource(resType) - prevValue}
                });
                TryGetTribute();
                if (transport.Collected)
                {
                    transport.Depart(0, false);
                }
            });
        }
    }
}
