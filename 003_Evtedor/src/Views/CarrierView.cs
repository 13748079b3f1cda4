using System.Collections.Generic;
using System.Linq;
using Evtedor.Fx;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Carrier;
using Evtedor.Views.Common;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Views
{
    /// <summary>
    /// The clan carrier's location: its decks open one by one as the cleaner clears them (the
    /// next one to open can be bought by who may edit the carrier), and its hull shows whether
    /// it is the player's clan's or an enemy's. To the player's clan's carrier helicopters bring
    /// the clan's war reward, one a resource.
    /// </summary>
    public class CarrierView : MonoBehaviour
    {
        [SerializeField]
        private ClanCarrierDeck[] _decks;
        [SerializeField]
        private RenderHelper _renderHelper;
        [SerializeField]
        private Material _goodMaterial;
        [SerializeField]
        private Material _evilMaterial;
        [SerializeField]
        private EffectsController _effectsController;

        private DataCenter _dataCenter;
        private CarrierCleanerModel _cleaner;
        private ClanData _ownClan;
        private CargocoptersManager _cargocopters;

        public ClanDataBase ClanData { get; private set; }

        public void Init(DataCenter dataCenter, GuiManager guiManager)
        {
            _dataCenter = dataCenter;
            foreach (ClanCarrierDeck deck in _decks)
            {
                deck.Init(guiManager, dataCenter);
            }
        }

        /// <summary>
        /// Once the clan's map is made, the decks follow what its cleaner has cleared (none
        /// without a cleaner), as each of its levels clears more. A carrier shown in a battle is
        /// not initialised and shows no decks' state.
        /// </summary>
        private void Start()
        {
            if (_dataCenter == null)
            {
                return;
            }
            _cleaner = _dataCenter.MapModel.GetMapItems<CarrierCleanerModel>().SingleOrDefault();
            if (_cleaner != null)
            {
                _cleaner.LevelChanged += OnCleanerLevelChanged;
            }
            OnCleanerLevelChanged(0);
        }

        private void OnCleanerLevelChanged(int itemId)
        {
            var level = _cleaner == null ? null : _cleaner.Def.levels[_cleaner.Level] as CarrierCleanerLevelDef;
            SetActiveParts(level == null ? 0 : level.clearCounter, _dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems());
        }

        private void OnDestroy()
        {
            if (_cleaner != null)
            {
                _cleaner.LevelChanged -= OnCleanerLevelChanged;
            }
            if (_cargocopters != null)
            {
                _ownClan.unusedRewardChanged -= OnUnusedRewardChanged;
                _cargocopters.Dispose();
            }
        }

        /// <summary>
        /// The first clearCounter decks are open, the next one is the one to open, the rest are
        /// locked; only who can edit the carrier sees the next deck blink and can tap it.
        /// </summary>
        public void SetActiveParts(int clearCounter, bool canEdit)
        {
            for (int i = 0; i < _decks.Length; i++)
            {
                var status = i < clearCounter ? ClanCarrierDeck.Status.Opened
                    : i == clearCounter ? ClanCarrierDeck.Status.NextToOpen
                    : ClanCarrierDeck.Status.Locked;
                _decks[i].SetStatus(status, status != ClanCarrierDeck.Status.Opened, canEdit, canEdit || status == ClanCarrierDeck.Status.Locked);
            }
        }

        /// <summary>
        /// The carrier of another clan than the player's is an enemy's; the player's clan's gets the
        /// clan's war reward.
        /// </summary>
        public void SetClanData(ClanDataBase clanData)
        {
            ClanData = clanData;
            var ownClan = _dataCenter.ClanManager.OwnClan;
            var own = ownClan != null && clanData != null && ownClan.id == clanData.id;
            MarkAsEnemy(!own);
            if (own)
            {
                // The clan's war reward comes as the carrier loads and whenever it changes.
                _ownClan = ownClan;
                _cargocopters = new CargocoptersManager(_dataCenter, _effectsController);
                _ownClan.unusedRewardChanged += OnUnusedRewardChanged;
                _cargocopters.TryGetTribute();
            }
        }

        private void OnUnusedRewardChanged(Dictionary<string, int> reward)
        {
            _cargocopters.TryGetTribute();
        }

        public void MarkAsEnemy(bool isEnemy)
        {
            _renderHelper.SetRenderMaterial(isEnemy ? _evilMaterial : _goodMaterial);
        }
    }
}
