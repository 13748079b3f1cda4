/*
 * Runs the boat video offer. Init starts the SponsorPay plugin with the player's id and subscribes
 * to its callbacks. After that, RequestVideo asks for offers only while no video is held and the
 * shared logic allows one. Request responses set the availability flags, refresh any open
 * VideoOfferWindow and send a stats event. ShowVideo starts playback, and the result callback
 * grants the reward when a view finishes, sends watch events, then asks for the next video. Start
 * must run before Init, because Init uses the plugin fetched there.
 */
using UnityEngine;
using System;
using SponsorPay;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Gui.Controllers;
using Evtedor.Gui;
using lanvetor.evtedor.defData;
using evtedor.lanvetor.commonTypes;
using Evtedor.SharedLogic;
using Elravan.SharedLogic;
using Elravan.Gui;

namespace Evtedor.Offers
{
    public class VideoOfferListner : MonoBehaviour 
    {
        private const string _appId = "YOUR_APP_ID";
        private const string _securityToken = "YOUR_SECURITY_TOKEN";

        private SponsorPayPlugin _sponsorPayPlugin;
        private ISharedLogic _sharedLogic;
        private DataCenter _dataCenter;
        private GuiManager _guiManager;

        public bool IsVideoAvailable { get; set; }
        public bool IsServiceAvailable { get; set; }

        /// <summary>
        /// Asks the shared logic, using the current time from its time provider, whether the boat
        /// option's video offer is open. It needs Init to have set _sharedLogic first.
        /// </summary>
        public bool IsLogicAvailible
        {
            get
            {
                return _sharedLogic.Queries.IsVideoOfferAvailable(BoatContentOptionId, _sharedLogic.TimeProvider.GetTime());
            }
        }

        /// <summary>
        /// The ad option offered at the boat placement; null when none is.
        /// </summary>
        private string BoatContentOptionId
        {
            get
            {
                // Returns null instead of throwing when AdsManager has no boat placement.
                var option = AdsManager.Instance.getAvailablePlacement(AdsManager.AdPlacements.Boat);
                return option == null ? null : option.id;
            }
        }

        public static VideoOfferListner Instance;

        private void Start()
        {
            _sponsorPayPlugin = SponsorPayPluginMonoBehaviour.PluginInstance;

            // A second listener only logs an error, and its Start still replaces the static
            // Instance below.
            if (Instance != null)
            {
                Debug.LogError("Two VideoOfferListner in game");
            }

            Instance = this;
        }

        public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
        {
            _sharedLogic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            String userId = _sharedLogic.Data.self.userId;
            _sponsorPayPlugin.Start(_appId, userId, _securityToken);

            _sponsorPayPlugin.OnNativeExceptionReceived += OnNativeExceptionReceived;
            _sponsorPayPlugin.OnBrandEngageRequestResponseReceived += OnBrandEngageRequestResponseReceived;
            _sponsorPayPlugin.OnBrandEngageRequestErrorReceived += OnBrandEngageRequestErrorReceived;
            _sponsorPayPlugin.OnBrandEngageResultReceived += OnBrandEngageResultReceived;

            // Turns off the plugin's own reward and VCS notifications.
            _sponsorPayPlugin.ShowBrandEngageRewardNotification(false);
            _sponsorPayPlugin.ShowVCSNotifications(false);
            // Shows or hides the boat in the location before any offer is requested.
            UpdateSportingBoat();

            // The spawn stats event is sent once per stretch of availability. The PlayerPrefs flag
            // blocks repeats while the offer stays open, and it is cleared when the offer is not
            // open, so the next opening sends the event again.
            if (IsLogicAvailible)
            {
                if (PlayerPrefs.GetInt("VideoOffersSpawnEventSent") == 0)
                {
                    var spawnEvent = MellanoStats.CreateEvent<VideoOffersSpawnEvent>(false);
                    MellanoStats.SendEvent(spawnEvent);

                    PlayerPrefs.SetInt("VideoOffersSpawnEventSent", 1);
                }
            }
            else
            {
                PlayerPrefs.SetInt("VideoOffersSpawnEventSent", 0);
                PlayerPrefs.Save();
            }

            // Asks for a video right away. RequestVideo itself returns early if the logic does not
            // allow one.
            RequestVideo();
        }
        
        private void OnNativeExceptionReceived(string message) 
        {
            Debug.LogWarning("Sponsor Pay Error: " + message);
        }

        public void RequestVideo()
        {
            // Skips the request when a video is already held, so one offer is not requested twice.
            // It also skips when the shared logic does not allow an offer now.
            if (IsVideoAvailable || !IsLogicAvailible)
            {
                return;
            }

            _sponsorPayPlugin.RequestBrandEngageOffers(null, false);
        }

        private void OnBrandEngageRequestResponseReceived(bool offersAvailable)
        {
            // Both flags follow the response. TryPreprocessRewards reads IsServiceAvailable.
            IsVideoAvailable = offersAvailable;
            IsServiceAvailable = offersAvailable;
            // Refreshes the window only if it is already open, since forceShow stays false here.
            UpdateWindow();
            if (offersAvailable)
            {
                Debug.Log("video offer available");
            }
            else
            {
                Debug.Log("no offers available");
            }

            if (IsVideoAvailable)
            {
                var videoAvialibleEvent = MellanoStats.CreateEvent<VideoOfferAvailibleEvent>(false);
                videoAvialibleEvent.ContentId = "FyberBoat";
                videoAvialibleEvent.AdProvider = "Fyber";
                videoAvialibleEvent.PlacementType = "Boat";
                MellanoStats.SendEvent(videoAvialibleEvent);
            }
        }

        private void OnBrandEngageRequestErrorReceived(string message) 
        {
            Debug.LogWarning("Sponsor Pay Error: " + message);
        }

        public void ShowVideo()
        {
            // Starts playback and sends the watch-begin event at once. The outcome arrives later
            // through OnBrandEngageResultReceived.
            _sponsorPayPlugin.StartBrandEngage();
           
            var watchBeginEvent = MellanoStats.CreateEvent<VideoOfferWatchBeginEvent>(false);
            watchBeginEvent.ContentId = "FyberBoat";
            watchBeginEvent.AdProvider = "Fyber";
            watchBeginEvent.PlacementType = "Boat";
            MellanoStats.SendEvent(watchBeginEvent);
        }
        
        private void OnBrandEngageResultReceived (string message) 
        {
            // Any result uses up the held video, which lets the RequestVideo call at the end fetch
            // a new one.
            IsVideoAvailable = false;
            // The plugin reports the outcome as a string. "CLOSE_FINISHED" grants the reward
            // through the shared logic, "CLOSE_ABORTED" only sends a cancel event, and "ERROR"
            // shows a modal OK dialog. Any other string goes straight to the refresh and the new
            // request.
            if (message == "CLOSE_FINISHED")
            {
                _sharedLogic.Commands.GenerateVideoOfferReward();

                var watchEndEvent = MellanoStats.CreateEvent<VideoOfferWatchEndEvent>(false);
                watchEndEvent.ContentId = "FyberBoat";
                watchEndEvent.AdProvider = "Fyber";
                watchEndEvent.PlacementType = "Boat";
                watchEndEvent.Revenue = 0.0;
                MellanoStats.SendEvent(watchEndEvent);
            }
            else if (message == "CLOSE_ABORTED")
            {
                var watchCancelEvent = MellanoStats.CreateEvent<VideoOfferWatchCancelEvent>(false);
                watchCancelEvent.ContentId = "FyberBoat";
                watchCancelEvent.AdProvider = "Fyber";
                watchCancelEvent.PlacementType = "Boat";
                MellanoStats.SendEvent(watchCancelEvent);
            }
            else if (message == "ERROR")
            {
                _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true).InitOkDialog("error_title", "video_offer_not_available", "ok_button");
                Debug.LogWarning("Sponsor Pay Error: An unknown error has occurred");
            }
            
            UpdateWindow();
            RequestVideo();
        }
        
        public void ReceiveReward()
        {
            // Claims the reward for the current boat option, then clears the stored random prize
            // index so the next view draws a new one.
            _sharedLogic.Commands.ReceiveVideoOfferReward(BoatContentOptionId);
            ResetRandomPrizeFromPack();

            UpdateWindow();
        }

        public void UpdateSportingBoat()
        {
            // The null checks skip the update when the location view or its boat is not loaded.
            if(_dataCenter != null && 
               _dataCenter.LocationView != null && 
               _dataCenter.LocationView.SportingBoat != null)
            {
                // The boat is shown only while the game is in the Location state and the logic
                // allows an offer.
                bool isInLocation = GameStateManager.GameState == GameState.Location;
                _dataCenter.LocationView.SportingBoat.SetVisible(IsLogicAvailible && isInLocation);
            }
        }

        private string GetPrizePackName()
        {
            // Picks the pack by view count, and a missing count reads as 0. With three packs, a
            // count of 1 gives packs[1], while a count of 5 logs an error and falls back to the
            // last pack, packs[2].
            int index = _sharedLogic.Data.self.videoOffersViewCount.GetValueOrDefault();
            if (index >= _sharedLogic.Defs.videoOfferPrizePacks.Length)
            {
                Debug.LogError("no such prize number " + index);
                index = _sharedLogic.Defs.videoOfferPrizePacks.Length - 1;
                // Keeps the fallback index from going below zero when the pack list is empty.
                if(index < 0) index = 0;
            }
            string packName = _sharedLogic.Defs.videoOfferPrizePacks[index];
            return packName;
        }
        
        public PrizePackDef GetPrizePack()
        {
            string packName = GetPrizePackName();
            return _sharedLogic.Queries.GetPrizePack(packName);
        }

        public PrizeDef GetRandomPrizeFromPack(int fromIndex)
        {
            PrizePackDef packDef = GetPrizePack();

            // The index is drawn once from fromIndex up to, but not including, prizes.Length, and
            // stored in PlayerPrefs. Repeated calls and restarts therefore return the same prize
            // until ResetRandomPrizeFromPack runs. For example, fromIndex 1 with 4 prizes draws 1,
            // 2 or 3. A stored index is reused as it is, whatever fromIndex is passed later.
            int randomPack = PlayerPrefs.GetInt("RandomPrizeRewardInView", -1);
            if (randomPack == -1)
            {
                randomPack = UnityEngine.Random.Range(fromIndex, packDef.prizes.Length);
                PlayerPrefs.SetInt("RandomPrizeRewardInView", randomPack);
                PlayerPrefs.Save();
            }

            return packDef.prizes[randomPack];
        }

        public void ResetRandomPrizeFromPack()
        {
            PlayerPrefs.DeleteKey("RandomPrizeRewardInView");
            PlayerPrefs.Save();
        }
        
        public void TryPreprocessRewards()
        {
            // Preprocessing needs the offer to be open and the service to have reported offers.
            if (IsLogicAvailible && IsServiceAvailable)
            {
                string packName = GetPrizePackName();
                // Sends the command only when the current pack has no entry in preprocessedPrizes
                // yet, so repeat calls do nothing once the pack is done.
                if (_sharedLogic.Data.self.preprocessedPrizes == null || 
                    !_sharedLogic.Data.self.preprocessedPrizes.ContainsKey(packName))
                {
                    _sharedLogic.Commands.PreprocessPrizePack(packName);
                }
            }
        }

        /// <summary>
        /// Updates an open VideoOfferWindow. With forceShow it opens one as a modal when none is
        /// open, but every call in this class leaves forceShow false.
        /// </summary>
        private void UpdateWindow(bool forceShow = false)
        {
            VideoOfferWindow offerGui = _guiManager.TryGet<VideoOfferWindow>();
            if (offerGui != null)
            {
                offerGui.UpdateView();
            }
            else if (forceShow)
            {
                _guiManager.Show<VideoOfferWindow>(DisplayMode.Modal, true);
            }
        }
    }
}
