/*
 * Shows a three-state panel for the Boat ad placement: offer a video, hand over a reward already
 * earned, or report that no ad is available. Start collects the three blocks into a group,
 * subscribes to the AdsManager singleton's events and draws the first state; OnDestroy removes
 * those subscriptions. Every event and both public actions end in UpdateView, which chooses the
 * state from the player's stored videoOfferRewards and the placement's availability. Each SetMode
 * method returns early when its state is already active, so the panel is rebuilt only when the
 * state changes.
 */
using Evtedor.Gui;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class VideoOfferWindow : GuiController
    {
        [SerializeField]
        private GameObject _watchBlock;
        [SerializeField]
        private GameObject _watchedBlock;
        [SerializeField]
        private GameObject _notAvailableBlock;
        [SerializeField]
        private Text _timeSpendText;
        [SerializeField]
        private Text _watchVideoText;
        [SerializeField]
        private GameObject _x3Prefab;
        [SerializeField]
        private Button _buttonTake;
        [SerializeField]
        private Button _buttonPlay;
        [SerializeField]
        private GameObject _takeButtonThrobber;
        [SerializeField]
        private GameObject _playButtonThrobber;
        [SerializeField]
        private GameObject _prizePrefab;
        [SerializeField]
        private GameObject _orPrefab;
        [SerializeField]
        private Transform _rewardsContainer;
        [SerializeField]
        private Transform _rewardsTakenContainer;

        private GameObjectsGroup _group;
        /// <summary>
        /// Last state applied. It starts at None, so the first UpdateView always builds one of the
        /// three states.
        /// </summary>
        private Mode _mode;

        private enum Mode
        {
            None = 0,
            WatchVideo,
            ReceiveReward,
            NotAvailable
        }

        protected override void Start()
        {
            base.Start();

            // Each SetMode method passes the group a predicate that matches exactly one of these
            // three blocks.
            _group = new GameObjectsGroup(_watchBlock, _watchedBlock, _notAvailableBlock);

            // These handlers sit on a singleton that outlives the window, which is why OnDestroy
            // must remove each of them.
            AdsManager.Instance.OnAdAvailableEven += OnAdAvailble;
            AdsManager.Instance.OnRewardEven += OnRewardAd;
            AdsManager.Instance.OnAdClosedEvent += OnAdClosed;

            UpdateView();
        }

        protected void OnDestroy()
        {
            AdsManager.Instance.OnAdAvailableEven -= OnAdAvailble;
            AdsManager.Instance.OnRewardEven -= OnRewardAd;
            AdsManager.Instance.OnAdClosedEvent -= OnAdClosed;
        }

        private void OnAdAvailble(string placementType, bool isAvailble)
        {
            // UpdateView queries availability itself, so the only check here is which placement
            // the event concerns.
            if (placementType == AdsManager.AdPlacements.Boat.ToString())
            {
                UpdateView();
            }
        }

        private void OnRewardAd(string adId)
        {
            // The view is refreshed only once a reward has actually been stored in the player
            // data.
            if(_logic.Data.self.videoOfferRewards != null)
            {
                UpdateView();
            }
        }

        private void OnAdClosed()
        {
            // This re-enables the play button that OnPlay disabled.
            _buttonPlay.interactable = true;
            UpdateView();
        }

        public void UpdateView()
        {
            bool rewardsReceive = _logic.Data.self.videoOfferRewards != null;
            // A null result is the only sign used here that no Boat ad can be shown.
            AdContentOptionDef adContentOption = AdsManager.Instance.getAvailablePlacement(AdsManager.AdPlacements.Boat);
            bool bAdAvailable = adContentOption != null;
            if (bAdAvailable)
            {
                // This runs on every refresh while an ad is available, before the state is chosen.
                AdsManager.Instance.TryPreprocessRewards(adContentOption.id);
            }
            // A stored reward takes priority over ad state. For example, a reward is stored and no
            // ad is available, so the panel shows ReceiveReward, not NotAvailable.
            if (rewardsReceive)
            {
                SetModeReciveReward();
            }
            else if (!bAdAvailable)
            {
                SetModeNotAvaliable();
            }
            else
            {
                SetModeWatch(adContentOption);
            }
        }

        private void SetModeNotAvaliable()
        {
            if (_mode == Mode.NotAvailable) { return; }

            _mode = Mode.NotAvailable;
            _group.SetActive(go => go == _notAvailableBlock);
            _timeSpendText.gameObject.SetActive(false);
        }

        private void SetModeReciveReward()
        {
            if (_mode == Mode.ReceiveReward) { return; }

            _mode = Mode.ReceiveReward;
            _group.SetActive(go => go == _watchedBlock);
            _timeSpendText.gameObject.SetActive(true);

            // Old reward views are cleared first, then one view is created for each stored prize.
            _rewardsTakenContainer.RemoveAllChildren(go => true);
            foreach (var prize in _logic.Data.self.videoOfferRewards)
            {
                var reward = _rewardsTakenContainer.InstantiateInParent<VideoOfferReward>(_prizePrefab, false);
                reward.Init(prize, _logic);
            }
            // This re-enables the take button that OnTake disabled.
            _buttonTake.interactable = true;
            _takeButtonThrobber.SetActive(false);
        }

        private void SetModeWatch(AdContentOptionDef adContentOption)
        {
            if (_mode == Mode.WatchVideo) { return; }

            _mode = Mode.WatchVideo;
            _group.SetActive(go => go == _watchBlock);
            _timeSpendText.gameObject.SetActive(false);
           

            //Rewards
            _rewardsContainer.RemoveAllChildren(go => true);
            var prizePackDef = adContentOption == null ? null : AdsManager.Instance.GetPrizePack(adContentOption.id);

            // Without a prize pack the method returns before the play button's state is set.
            if (prizePackDef == null) { return; }

            // The prize count sets the layout. One prize shows that prize. Two prizes show prize,
            // "or", and a random prize. Three or more add another "or" and the x3 element.
            if (prizePackDef.prizes.Length > 0)
            {
                PrizeDef currentPrize = prizePackDef.prizes[0];
                var reward = _rewardsContainer.InstantiateInParent<VideoOfferReward>(_prizePrefab, false);
                reward.Init(currentPrize.reward, _logic);

                if (prizePackDef.prizes.Length > 1)
                {
                    //Or
                   _rewardsContainer.InstantiateInParent(_orPrefab, false);

                    //Rand
                    var randomPrize = AdsManager.Instance.GetRandomPrizeFromPack(1, adContentOption.id);
                    var randomReward = _rewardsContainer.InstantiateInParent<VideoOfferReward>(_prizePrefab, false);
                    randomReward.Init(randomPrize.reward, _logic);
                }

                if (prizePackDef.prizes.Length > 2)
                {
                    //Or
                    _rewardsContainer.InstantiateInParent(_orPrefab, false);

                    //x3
                    _rewardsContainer.InstantiateInParent(_x3Prefab, false);
                }
            }

            // The play button is enabled only when an ad is ready; otherwise the throbber is
            // shown.
            bool bAdAvailable = AdsManager.Instance.IsAdAvailable(AdsManager.AdPlacements.Boat);
            _buttonPlay.interactable = bAdAvailable;
            _playButtonThrobber.SetActive(!bAdAvailable);
        }

        public void OnPlay()
        {
            // The button stays disabled until OnAdClosed, so repeated presses cannot start a
            // second ad.
            _buttonPlay.interactable = false;
            AdsManager.Instance.ShowVideoAd(AdsManager.AdPlacements.Boat);
        }

        public void OnTake()
        {
            _buttonTake.interactable = false;
            // The next state depends on what videoOfferRewards holds after this claim, because
            // UpdateView reads it again.
            AdsManager.Instance.ClaimReward();
            _watchVideoText.text = Elravan.Locale.Locale.TryGet("video_offer_watch_another_title");
            this.UpdateView();
        }
    }
}
