/*
 * Routes rewarded video ads from a placement request to an ad provider, then turns the provider's
 * callbacks into rewards, stats and events. Init creates a provider for each provider key flagged
 * true in the ad defs and subscribes to its events. It also groups content options by placement
 * type, hands each option to its provider and sorts each group by priority. Showing a placement
 * picks the first option in that order whose player conditions pass and whose provider reports it
 * ready. The arguments given with the show are kept and sent along when the reward callback
 * arrives. Prize-pack methods draw, show and claim video-offer prizes, and the rolled prize index
 * stays in PlayerPrefs until ClaimReward clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Evtedor;
using Evtedor.SharedLogic;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Statistic;
using evtedor.lanvetor.stateTypes;
using lanvetor.evtedor.defData;
using Evtedor.Gui;
using Elravan.Locale;

public class AdsManager
{
    const string MediabrixName = "mediaBrix";
    const string TapJoyName = "Tapjoy";
    const string AdColonyName = "AdColony";


    public enum AdProviderType
    {
        MediaBrix,
        TestAd,
    }

    public enum AdPlacements
    { 
        WinWithCasualty,
        WinNoCasualty,
        LoseWithCasualty,
        LoseNoCasualty,
        Boat,
    }

    public enum RewardType
    {
        reinforce,
        speedup,
        item,
    }

    /// <summary>
    /// Holds the content options of one placement type; Init fills options and sorts them so the
    /// lowest priority number comes first.
    /// </summary>
    class Placement
    {
        public string Name = string.Empty;
        public List<AdContentOptionDef> options = new List<AdContentOptionDef>();
    }

    /// <summary>
    /// Created on the first read of Instance; Init must be called on it before other members, since
    /// the dictionaries and collaborators are null until then.
    /// </summary>
    static AdsManager _instance;
    Dictionary<string, IAdProvider> _providers;
    /// <summary>
    /// Keys are def placementType strings matched against AdPlacements names through ToString, so a
    /// def must spell the name exactly, e.g. "Boat".
    /// </summary>
    Dictionary<string, Placement> _plamcents;
    DataCenter _dataCenter;
    ISharedLogic _sharedLogic;
    GuiManager _guiManager;
    /// <summary>
    /// Set by the successful ShowVideoAd call and forwarded to RewardAdReward when the reward
    /// arrives; null when the caller passed none, and overwritten by the next successful show.
    /// </summary>
    Dictionary<string, int> _lastAdArgs;

    /// <summary>
    /// Each event starts with an empty handler, so raising it needs no null check.
    /// </summary>
    public event Action<string, bool> OnAdAvailableEven = (a, b) => { };
    public event Action<string> OnRewardEven = (a) => { };
    public event Action OnAdClosedEvent = () => { };

    Action _actionAfterShowing;
    /// <summary>
    /// Set by OnReward and read by ClaimReward: the id of the most recently rewarded content
    /// option.
    /// </summary>
    string _rewardedContentOptionId;
    /// <summary>
    /// PlayerPrefs key under which GetRandomPrizeFromPack keeps the rolled prize index.
    /// </summary>
    const string RandomPrizeKey = "RandomPrizeRewardInView";


    public AdsManager()
    {
    }

    public static AdsManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AdsManager();
            }
            return _instance;
        }
    }

    public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
    {
        _sharedLogic = sharedLogic;
        _dataCenter = dataCenter;
        _guiManager = guiManager;
        _providers = new Dictionary<string, IAdProvider>();
        _plamcents = new Dictionary<string, Placement>();
        // Only entries flagged true get a provider, and a key already present is not created
        // twice.
        foreach (KeyValuePair<string, bool> item in _dataCenter.Defs.ads.providers)
        {
            if (item.Value && !_providers.ContainsKey(item.Key))
            {
                IAdProvider provider = CreateProvider(item.Key);
                provider.Init();
                // Provider events go to the private handlers below, which add condition checks,
                // stats and reward logic before raising this class's own events.
                provider.OnAdAvailableEven += OnAdAvailable;
                provider.OnAdClosedEvent += OnAdClosed;
                provider.OnRewardEven += OnReward;
                _providers[item.Key] = provider;
            }
        }
        // Every option joins its placement group even if its provider was not created; such
        // options stay in the group but are filtered out later by the _providers check when a
        // placement is shown.
        foreach (AdContentOptionDef item in _dataCenter.Defs.ads.adContentOptions)
        {
            if (!_plamcents.ContainsKey(item.placementType))
            {
                _plamcents[item.placementType] = new Placement();
            }
            _plamcents[item.placementType].options.Add(item);
            if (_providers.ContainsKey(item.adProvider))
            {
                _providers[item.adProvider].AddContentOption(item);
            }
        }
        foreach (KeyValuePair<string, Placement> item in _plamcents)
        {
            // Ascending order: with priorities 5 and 2 the comparison gives 2 - 5 = -3 for (2, 5),
            // so the option with priority 2 is tried first.
            item.Value.options.Sort((x, y) =>
            {
                return x.priority - y.priority;
            });
        }
    }




    private IAdProvider CreateProvider(string name)
    {
        switch (name)
        {
            case "testAd":
                // Each provider is a component on a new GameObject, so it gets Unity lifecycle
                // calls and can run coroutines.
                TestAdManager testAd = new GameObject("TestAdManager").AddComponent<TestAdManager>();
                testAd.GuiManager = _guiManager;
                return testAd;
            case MediabrixName:
                GameObject medaiBrix = new GameObject("MediaBrixManager");
                MediaBrixManager GoMedaiBrix = medaiBrix.AddComponent<MediaBrixManager>();
                return GoMedaiBrix;
            default:
                return null;
        }
    }

    /// <summary>
    /// Uses the same selection as ShowVideoAd, so true means a show of this placement would start
    /// an ad now.
    /// </summary>
    public bool IsAdAvailable(AdsManager.AdPlacements placement)
    {
        return getAvailablePlacement(placement) != null;
    }

    /// <summary>
    /// Returns the first option in priority order that passes CheckCondition and whose created
    /// provider reports it ready. Returns null while the tutorial is active, for a placement with
    /// no defs, or when no option qualifies.
    /// </summary>
    public AdContentOptionDef getAvailablePlacement(AdsManager.AdPlacements placement)
    {
        if (_dataCenter.Tutorial.IsTutorActive) return null;
        string placementName = placement.ToString();
        if (_plamcents.ContainsKey(placementName))
        {
			foreach (AdContentOptionDef item in _plamcents[placementName].options)
            {
                if (CheckCondition(item) && _providers.ContainsKey(item.adProvider) && _providers[item.adProvider].IsAdAvailable(item))
                {
                    return item;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// All three tests must pass. For example, minHeadquartersLevel 3 with headquarters level 2
    /// rejects the option. An option with enableForPayingUsers false is rejected once
    /// maxIapPurchased is non-null, meaning the player has bought something.
    /// </summary>
    private bool CheckCondition(AdContentOptionDef contentOption)
    {
        if (contentOption.minHeadquartersLevel > _dataCenter.Data.self.headquartersLevel) return false;
        if (contentOption.minUserLevel > _dataCenter.PlayerModel.Level) return false;
        if (!contentOption.enableForPayingUsers && _dataCenter.Data.self.maxIapPurchased != null) return false;
        return true;
    }

    /// <summary>
    /// False for provider names that were not created in Init.
    /// </summary>
    public bool IsAdProviderAvailable(string provider)
    {
        if (_providers.ContainsKey(provider))
        {
            return _providers[provider].IsServiceAvailable();
        }
        return false;
    }

    /// <summary>
    /// Looks the option up by id in the provider's own map, so only options the provider accepted
    /// in AddContentOption count. Unlike the placement path, the tutorial is not checked here.
    /// </summary>
    public bool IsContentAvailable(string providerName, string contentOption)
    {
        if (_providers.ContainsKey(providerName) && _providers[providerName].ContentOptions.ContainsKey(contentOption))
        {
            IAdProvider provider = _providers[providerName];
            AdContentOptionDef adContentOption = provider.ContentOptions[contentOption];
            return provider.IsAdAvailable(adContentOption) && CheckCondition(adContentOption);
        }
        return false;
    }

    /// <summary>
    /// Does nothing during the tutorial or when no option qualifies. Otherwise it shows only the
    /// first qualifying option, then stops.
    /// </summary>
    public void ShowVideoAd(AdsManager.AdPlacements placement, Dictionary<string, int> args = null)
    {

        if (_dataCenter.Tutorial.IsTutorActive) return;

        string placementName = placement.ToString();
        if (_plamcents.ContainsKey(placementName))
        {
			foreach (AdContentOptionDef item in _plamcents[placementName].options)
            {
                if (CheckCondition(item) && _providers.ContainsKey(item.adProvider) && _providers[item.adProvider].IsAdAvailable(item))
                {
                    // Stored before Show so the arguments are already in place if the provider's
                    // reward callback fires.
                    _lastAdArgs = args;
                    // The watch start is recorded in shared logic before the provider shows the
                    // ad, and the begin stat and tracking call follow.
                    _sharedLogic.Commands.StartWatchVideo(item.id);
                    _providers[item.adProvider].Show(item);
                    VideoOfferWatchBeginEvent e = MellanoStats.CreateEvent<VideoOfferWatchBeginEvent>();
                    e.ContentId = item.id;
                    e.AdProvider = item.adProvider;
                    e.PlacementType = item.placementType;
                    MellanoStats.SendEvent(e);
                    TrackingSystem.Instance.StartWachingAd (item.id, item.placementType, item.adProvider);

                    return;
                }
            }
        }
    }

    /// <summary>
    /// Shows a chosen option directly, skipping the tutorial gate, the player conditions, the
    /// watch-start command and the begin stats. Unknown provider or option ids are ignored.
    /// </summary>
    public void ShowVideoAd(string provider, string contentOption)
    {
        if (_providers.ContainsKey(provider) && _providers[provider].ContentOptions.ContainsKey(contentOption))
        {
            _providers[provider].Show(_providers[provider].ContentOptions[contentOption]);
        }
    }

    /// <summary>
    /// Re-raises a provider's availability change once per option that passes the player
    /// conditions, with one availability stat each. Options failing the conditions are dropped
    /// without notice.
    /// </summary>
    private void OnAdAvailable(List<AdContentOptionDef> placements, bool available)
    {
        foreach (var item in placements)
        {
            if (CheckCondition(item))
            {
                VideoOfferAvailibleEvent e = MellanoStats.CreateEvent<VideoOfferAvailibleEvent>();
                e.ContentId = item.id;
                e.AdProvider = item.adProvider;
                e.PlacementType = item.placementType;
                MellanoStats.SendEvent(e);
                OnAdAvailableEven(item.id, available);
            }
        }
    }

    /// <summary>
    /// Grants the reward through shared logic with the stored show arguments and records the option
    /// id for ClaimReward. It then notifies listeners, shows the reward text if the def has one,
    /// and logs the end stat with the option's revenue.
    /// </summary>
    private void OnReward(AdContentOptionDef adContentOption)
    {
        Debug.Log("On Ad Reward " + adContentOption.id + " reward type:" + adContentOption.rewardType);

        _sharedLogic.Commands.RewardAdReward(adContentOption.id, _lastAdArgs);
        _rewardedContentOptionId = adContentOption.id;
        OnRewardEven(adContentOption.id);

        if (adContentOption.parameters.ContainsKey("reward_text"))
        {
            // The localized text gets the option's rewardCount and rewardResource as arguments for
            // its placeholders.
            string rewardText = Locale.TryGet(adContentOption.parameters["reward_text"], adContentOption.rewardCount, adContentOption.rewardResource);
            _guiManager.ShowWarning(rewardText);
        } 

        VideoOfferWatchEndEvent e = MellanoStats.CreateEvent<VideoOfferWatchEndEvent>();
        e.ContentId = adContentOption.id;
        e.AdProvider = adContentOption.adProvider;
        e.PlacementType = adContentOption.placementType;
        e.Revenue = adContentOption.revenue;
        MellanoStats.SendEvent(e);
        TrackingSystem.Instance.AdWatched (adContentOption.id, adContentOption.placementType, adContentOption.adProvider, adContentOption.revenue);
    }

    /// <summary>
    /// An option that gives no resource gives the video offer's prize pack the view count points
    /// at; counts past the end take the last pack. Null for other options or with no packs.
    /// </summary>
    private string GetPrizePackName(string adContentOptionId)
    {
        string[] packs = _dataCenter.Defs.videoOfferPrizePacks;
        AdContentOptionDef option = Array.Find(_dataCenter.Defs.ads.adContentOptions, item => item.id == adContentOptionId);
        if (option == null || !string.IsNullOrEmpty(option.rewardResource) || packs == null || packs.Length == 0)
        {
            return null;
        }
        // A missing view count counts as 0. With 3 packs, a count of 1 picks packs[1], while a
        // count of 5 gives Math.Min(5, 2) = 2, the last pack.
        int index = _sharedLogic.Data.self.videoOffersViewCount.GetValueOrDefault();
        return packs[Math.Min(index, packs.Length - 1)];
    }

    /// <summary>
    /// Draws the option's pack once, so the prizes are known before the ad is watched.
    /// </summary>
    public void TryPreprocessRewards(string adContentOptionId)
    {
        string packName = GetPrizePackName(adContentOptionId);
        // Draws at most once per pack name: it skips when preprocessedPrizes already holds the
        // name, and a null map means nothing has been drawn yet.
        if (packName != null && (_sharedLogic.Data.self.preprocessedPrizes == null || !_sharedLogic.Data.self.preprocessedPrizes.ContainsKey(packName)))
        {
            _sharedLogic.Commands.PreprocessPrizePack(packName);
        }
    }

    /// <summary>
    /// Null when GetPrizePackName finds no pack for the option; otherwise the pack def comes from
    /// shared-logic queries.
    /// </summary>
    public PrizePackDef GetPrizePack(string adContentOptionId)
    {
        string packName = GetPrizePackName(adContentOptionId);
        return packName == null ? null : _sharedLogic.Queries.GetPrizePack(packName);
    }

    /// <summary>
    /// A prize from fromIndex (inclusive) to the pack's end. The roll is kept in PlayerPrefs, so
    /// the same prize is shown across reopenings until the reward is claimed.
    /// </summary>
    public PrizeDef GetRandomPrizeFromPack(int fromIndex, string adContentOptionId)
    {
        PrizeDef[] prizes = GetPrizePack(adContentOptionId).prizes;
        // The default of -1 lies below any non-negative fromIndex, so a fresh roll happens when
        // nothing is stored.
        int index = PlayerPrefs.GetInt(RandomPrizeKey, -1);
        if (index < fromIndex || index >= prizes.Length)
        {
            // Random.Range with int bounds excludes the upper bound. For example, with fromIndex 1
            // and 4 prizes, a stored 0 triggers a roll in 1..3, while a stored 2 is kept.
            index = UnityEngine.Random.Range(fromIndex, prizes.Length);
            PlayerPrefs.SetInt(RandomPrizeKey, index);
            // Saving at once keeps the roll across app restarts, not just reopenings of the view.
            PlayerPrefs.Save();
        }
        return prizes[index];
    }

    /// <summary>
    /// Takes the prizes the last watched ad gave, and lets the next view roll a new prize.
    /// </summary>
    public void ClaimReward()
    {
        // Uses the id set by the last OnReward; it is null if no reward has arrived since start.
        _sharedLogic.Commands.ReceiveVideoOfferReward(_rewardedContentOptionId);
        PlayerPrefs.DeleteKey(RandomPrizeKey);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The closed option is not passed on, so listeners of OnAdClosedEvent cannot tell which ad
    /// closed.
    /// </summary>
    private void OnAdClosed(AdContentOptionDef adContentOption)
    {
        Debug.Log("On Ad Closed");
        OnAdClosedEvent();
    }

}
