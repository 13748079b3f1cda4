/*
 * Drives the main game HUD: player name, level and experience bar, rating, resource bars, free
 * builders, shield countdown, timed gift, offer and clan-war indicators, and two slide-out side
 * panels for battle reports and tasks. Init must run first. It fills the resource map, seeds every
 * widget from the current models and subscribes to player, map, clan, offer, camera, GUI-stack and
 * buff events, then creates the MarketManager and runs PostInit. Model events push new values into
 * the bars, while UpdateView recomputes which widgets are visible from GameStateManager state.
 * Timed indicators keep ITickEvent handles from GlobalTicks; each handle is disposed before it is
 * replaced, and its completion hides or refreshes its widget. Dispose and OnDestroy between them
 * remove these subscriptions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Gui;
using Elravan.Common;
using Elravan.Locale;
using Elravan.SharedLogic;
using Elravan.Utils;

using lanvetor;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using UnityEngine;

using Evtedor.Common;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Views.Common;
using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.SharedLogic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Tooltips;

using UnityEngine.UI;

namespace Evtedor.Gui.Controllers {
    public class ScreenMain : GuiController {
        #region Data
        /// <summary>
        /// UpdateView hides these while the current state is our own mine and shows them otherwise;
        /// null entries are skipped by EnableObjects.
        /// </summary>
        [SerializeField] private GameObject[] _mineRestrictionObjects = new GameObject[0];

        [SerializeField] private Button _addButton;
        [SerializeField] private Button _addRealButton;
        [SerializeField] private Button _addBuildersButton;
        [SerializeField] private Button _addShieldButton;

        [SerializeField] private GameObject _addObject;
        [SerializeField] private GameObject _addRealObject;
        [SerializeField] private GameObject _addBuildersObject;
        [SerializeField] private GameObject _addShieldObject;

        [SerializeField] private Image _levelImage;
        [SerializeField] private Text _levelLabel;
        [SerializeField] private Button _levelButton;

        [SerializeField] private Text _fpsLabel;

        /// <summary>
        /// Its stages are the experience thresholds from the player levels table. Crossing a stage
        /// reports the stage index, which OnProgressBarLevelChanged uses as the new level.
        /// </summary>
        [SerializeField] private StagedProgressBar _exp;
        [SerializeField] private ProgresBase _real;
        [SerializeField] private ProgresBase _builders;
        [SerializeField] private ProgresBase _gold;
        [SerializeField] private ProgresBase _wood;
        [SerializeField] private ProgresBase _iron;
        [SerializeField] private ProgresBase _oil;

        [SerializeField] private LevelTooltip _levelTooltip;
        [SerializeField] private ResourceTooltip _resourceTooltip;
        [SerializeField] private SimpleTooltip _ratingTooltip;

        [SerializeField] private Text _shieldStatusText;

        [SerializeField] private GameObject _ratingObject;
        [SerializeField] private Text _rating;

        [SerializeField] private RectTransform _battleReportsContainer;
        [SerializeField] private GameObject _battleReportsPrefab;
        [SerializeField] private StretchCounter _battleReportsCounter;

        [SerializeField] private RectTransform _tasksContainer;
        [SerializeField] private Text _nameText;

        [SerializeField] private InboxGiftIndicator _inboxGift;
        [SerializeField] private TimeProgressBar _localOffer;
        [SerializeField] private TimeProgressBar _globalOffer;
        [SerializeField] private ClanWarIndicator _clanWar;

        [SerializeField] private TaskListMediator _taskList;

        /// <summary>
        /// Raised whenever the battle reports or tasks panel starts to open. OnDestroy drops all
        /// listeners.
        /// </summary>
        public event Action OnInfoPanelOpen;
        
        /// <summary>
        /// Set at the end of InitValues, so repeated Init calls do not add duplicate dictionary
        /// keys or subscribe the player model events a second time.
        /// </summary>
        private bool _isValuesInited;
        /// <summary>
        /// Pending GlobalTicks events for the offer, clan war and gift indicators; each is null
        /// when nothing is scheduled and goes through DisposeTick before reuse.
        /// </summary>
        private ITickEvent _localPackTick;
        private ITickEvent _globalPackTick;
        private ITickEvent _clanWarTick;
        private ITickEvent _giftTick;

        /// <summary>
        /// Resource id to bar, for "gold", "wood", "iron", "oil" and "real" only. Resource events
        /// for any other id are ignored; the builders bar is driven separately.
        /// </summary>
        private readonly Dictionary<string, ProgresBase> _resources = new Dictionary<string, ProgresBase>();
        /// <summary>
        /// Starts at -1 so the first OnLvlChanged call always writes the label, even for level 0.
        /// </summary>
        private int _curLevel = -1;

        public MarketManager MarketManager { get; private set; }
        public TaskListMediator TaskList { get { return _taskList; } }

        private Tooltip[] _tooltips;
        private IEnumerator _updateShieldStatusTimer;

        /// <summary>
        /// Found once, including inactive children, and then cached. Tooltips added under this
        /// object later are not seen by HideAllTooltips.
        /// </summary>
        private Tooltip[] Tooltips {
            get {
                _tooltips = _tooltips ?? GetComponentsInChildren<Tooltip>(true);
                return _tooltips;
            }
        }

        #endregion
        
        /// <summary>
        /// Builds the resource map and the experience stages, subscribes to player model changes,
        /// then seeds level, experience, rating, battle report count and resource bars from current
        /// values, because the events only report later changes.
        /// </summary>
        private void InitValues() {
            if(_isValuesInited) {
                return;
            }

            // Dictionary.Add throws on a duplicate key, so the map is emptied first.
            _resources.Clear();
            _resources.Add("gold", _gold);
            _resources.Add("wood", _wood);
            _resources.Add("iron", _iron);
            _resources.Add("oil", _oil);
            _resources.Add("real", _real);

            // The stage bounds start at 0 and are followed by each level's exp value; for example,
            // table values 100 and 250 give stages [0, 100, 250].
            var expLimits = new List<int>();
            expLimits.Add(0);
            foreach(var lvlDef in _logic.Defs.playerLevelsTable) {
                expLimits.Add(lvlDef.exp);
            }
            _exp.SetCapacityStages(expLimits.ToArray());

            _exp.OnStageCapacityChanged += OnProgressBarLevelChanged;

            _dataCenter.PlayerModel.ResourceChanged += OnResourceChanged;
            _dataCenter.PlayerModel.NameChanged += OnNameChanged;
            _dataCenter.PlayerModel.ExpChanged += OnExpChanged;
            _dataCenter.PlayerModel.RatingChanged += OnRatingChanged;
            _dataCenter.PlayerModel.ResourceLimitChanged += OnResourceLimitChanged;

            OnLvlChanged(_dataCenter.PlayerModel.Level);
            _exp.SetValue(_dataCenter.PlayerModel.Experience, false);
            OnRatingChanged(_dataCenter.PlayerModel.BattleRating);
            UpdateNewBattleReportsCount();
            

            // A bar is set up only when its resource is in the available list, or is "real";
            // otherwise it is hidden. If the list is null, every bar is hidden, "real" included.
            var availableResources = _dataCenter.PlayerModel.GetAvailableResources();
            foreach (var resource in _resources.Keys.ToArray()) {
                var res = _resources[resource];
                if (availableResources != null && (availableResources.Contains(resource) || resource == "real")) {    // hack on enough real resource in game data
                    res.SetCapacity(_dataCenter.PlayerModel.GetCapacity(resource));
                    res.SetValue(_dataCenter.PlayerModel.GetResource(resource), true);
                } else {
                    res.gameObject.SetActive(false);
                }
            }
            _isValuesInited = true;
        }

        /// <summary>
        /// Switches the header between showing another player's data and the local player's. In
        /// preview it shows the given name (InitName falls back to the "player" text when it is
        /// null or empty), disables the level button, tints the level image with a fixed colour and
        /// the given sprite, and empties the experience bar. It shows the rating only when one is
        /// passed. Leaving preview restores own name, rating, experience and level.
        /// </summary>
        public void SetPreviewMode(bool isPreview, string name = null, int? level = null, int? rating = null, Sprite sprite = null) {
            InitName(!isPreview ? _dataCenter.PlayerModel.Name : name);
            if(!isPreview) {
                _levelButton.enabled = true;
                OnRatingChanged(_dataCenter.PlayerModel.BattleRating);
            } else {
                _levelButton.enabled = false;             
            }
            // The null override sprite brings back the image's normal sprite; SetNativeSize then
            // resizes to whichever sprite is now shown.
            _levelImage.color = !isPreview ? Color.white : new Color(0.992f, 0.235f, 0.000f);
            _levelImage.overrideSprite = !isPreview ? null : sprite;            
            _levelImage.SetNativeSize();
            _exp.SetValue(!isPreview ? _dataCenter.PlayerModel.Experience : 0, false);
            // Levels are zero-based, so level 4 shows as "5". A preview without a level leaves the
            // label empty.
            _levelLabel.text = !isPreview ? (_curLevel + 1).ToString() : (!level.HasValue ? string.Empty : (level.Value + 1).ToString());
            _ratingObject.SetActive(!isPreview || rating.HasValue);
            // A rating passed with isPreview false still overrides the plain text just set by
            // OnRatingChanged, using the split-number format.
            if(rating.HasValue) {
                _rating.text = Formatter.SplitNumber(rating.Value);
            }
        }

        private void EnableObjects(IEnumerable<GameObject> objects, bool enable) {
            if(objects == null) return;
            foreach(var gameObject in objects) {
                if(gameObject != null) {
                    gameObject.SetActive(enable);
                }
            }
        }
       
        /// <summary>
        /// An empty or null name shows the localized "player" text instead.
        /// </summary>
        private void InitName(string name) {
            _nameText.text = !string.IsNullOrEmpty(name) ? name : Locale.TryGet("player");
        }

	    /// <summary>
	    /// Order matters: values and map hooks come first, then UpdateView, clan hooks, the task
	    /// list, offer hooks, then MarketManager, camera, GUI stack and buff hooks, and finally
	    /// PostInit.
	    /// </summary>
	    public void Init () {
            InitName(_dataCenter.PlayerModel.Name);
            InitValues();

            // Removing before adding keeps a repeated Init from double-subscribing these two map
            // events.
            _dataCenter.MapModel.OnMapModelInited -= OnMapModelInited;
            _dataCenter.MapModel.OnMapModelInited += OnMapModelInited;

            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _dataCenter.MapModel.BuildThreadsChanged += OnBuildThreadsChanged;
            // The handler ignores both arguments; this call only forces the builders bar and
            // button to reflect the current thread counts.
            OnBuildThreadsChanged(-1, null);

            _levelTooltip.gameObject.SetActive(false);
            _resourceTooltip.gameObject.SetActive(false);
            _ratingTooltip.gameObject.SetActive(false);

            UpdateView();
            _logic.ClanChanged += OnClanChanged;
            // Calling with the current clan hooks its war events and sets the clan war indicator
            // right away.
            OnClanChanged(_logic.Clan);

            _taskList.Init(_dataCenter, _logic, _guiManager, this);

            // localChanged is always hooked, but pack events are hooked only for offer objects
            // that exist at this moment.
            _logic.Data.self.offers.localChanged += OnLocalOfferDataChanged;
            if (_logic.Data.self.offers.local != null) {
                _logic.Data.self.offers.local.packsChanged += OnPacksChanged;
            }
            if (_logic.Data.self.offers.global != null) {
                _logic.Data.self.offers.global.packsChanged += OnPacksChanged;
            }

            // OnMapModelInited and SetDisableBadges use this instance, so they depend on it having
            // been created here.
            MarketManager = new MarketManager(_logic, _dataCenter, _payments);

            // Dragging either the island or the global map camera closes both side panels.
            CameraManager.Instance.GetCamera(CameraType.LocalIsland).DragStarted += CloseInfoPanels;
			CameraManager.Instance.GetCamera(CameraType.GlobalMap).DragStarted += CloseInfoPanels;
            _fpsLabel.gameObject.SetActive(false);

            _guiManager.OnGuiStackChanged += OnGuiStackChanged;

            _dataCenter.BuffModel.OnBuffChanged += OnBuffChanged;
            
            // PostInit also runs from OnInitializerDone, which refreshes the shield status once
            // the initializer has finished.
            PostInit();
        }

        /// <summary>
        /// A null clan only refreshes the indicator, which then hides because there is no war or
        /// invitation. Otherwise warChanged is re-hooked without doubling, and the current war is
        /// handled at once.
        /// </summary>
        private void OnClanChanged(ClanData clanData) {
            if(clanData == null) {
                UpdateClanWarIndicator();
                return;
            }
            clanData.warChanged -= OnClanWarChanged;
            clanData.warChanged += OnClanWarChanged;
            OnClanWarChanged(clanData.war);
        }

        /// <summary>
        /// The war is read from _logic.Clan rather than from the argument; stageChanged is removed
        /// before it is added so the handler is attached at most once.
        /// </summary>
        private void OnClanWarChanged(ClanWarData war) {
            if (_logic.Clan.war != null) {
                _logic.Clan.war.stageChanged -= OnWarStageChanged;
                _logic.Clan.war.stageChanged += OnWarStageChanged;
            }
            UpdateClanWarIndicator();
        }

        /// <summary>
        /// A stage change refreshes the indicator only while a war still exists.
        /// </summary>
        private void OnWarStageChanged(string stage) {
            if(_logic.Clan.war != null) {
                UpdateClanWarIndicator();
            }
        }

        public void OnInitializerDone() {
            PostInit();
        }

        /// <summary>
        /// Hooks tutorial dialogs, which close the side panels, when a tutorial exists, and starts
        /// the shield countdown.
        /// </summary>
        private void PostInit() {
            if(_dataCenter.Tutorial != null) {
                _dataCenter.Tutorial.OnDialogShow += OnTutorialDialogShow;
            }
            InitShieldStatus();
        }

        /// <summary>
        /// Removes the GUI stack, buff and tutorial subscriptions, which Dispose leaves in place,
        /// and clears OnInfoPanelOpen.
        /// </summary>
        protected void OnDestroy() {
            _guiManager.OnGuiStackChanged -= OnGuiStackChanged;
            _dataCenter.BuffModel.OnBuffChanged -= OnBuffChanged;

            if(_dataCenter.Tutorial != null) {
                _dataCenter.Tutorial.OnDialogShow -= OnTutorialDialogShow;
            }

            OnInfoPanelOpen = null;
        }

        /// <summary>
        /// Recomputes widget visibility from the current game state flags and then refreshes the
        /// builders button, gift, offers and clan war indicator.
        /// </summary>
        public void UpdateView() {
            var def = GameStateManager.GameState.IsFight;
            var isLocal = GameStateManager.GameState.IsLocation;
            var isLocalPrimary = isLocal && _dataCenter.MapModel.IsPrimaryOwnedMap();
            var isPreview = GameStateManager.GameState.IsPreview;
            var isGlobalMap = GameStateManager.GameState.IsGlobalMap;
            var isOurMine = GameStateManager.GameState.IsOurMine;

            var isTutorActive = _dataCenter.Tutorial != null && _dataCenter.Tutorial.IsTutorActive;

            EnableObjects(_mineRestrictionObjects, !isOurMine);

            // The add button shows on the primary owned island, on the global map, or in our own
            // mine.
            _addObject.SetActive(isLocalPrimary || isGlobalMap || isOurMine);
            // The real and shield add controls are hidden during a fight. In preview they stay
            // visible but are not interactable.
            _addRealObject.SetActive(!def);
            _addRealButton.interactable = !isPreview;
            _addShieldObject.SetActive(!def);
            _addShieldButton.interactable = !isPreview;
            _builders.gameObject.SetActive(isLocalPrimary);

            // While a tutorial is active, the buttons' enabled flags are left as they are.
            if (!isTutorActive) {
                _addRealButton.enabled = !isPreview;
                _addShieldButton.enabled = !isPreview;
            }
           
            UpdateBuildersButton();
            UpdateGift();
            UpdateOffers();
            UpdateClanWarIndicator();
        }

        /// <summary>
        /// Shows the rewarded inbox item that expires first and counts down to its end. A tick at
        /// that end time calls UpdateGift again, so the next gift takes over or the indicator
        /// hides. For example, with gifts ending at 500 and 300 and the time now 100, it shows 200
        /// remaining and re-runs at 300.
        /// </summary>
        public void UpdateGift() {
            DisposeTick(ref _giftTick);
            var gifts = _dataCenter.InboxModel.GetItems().Where(i => i.reward != null).ToList();
            if (gifts.Count > 0) {
                gifts.Sort((i1, i2) => (i1.time + i1.duration).CompareTo(i2.time + i2.duration));
                var gift = gifts[0];
                var endTime = gift.time + gift.duration;
                _inboxGift.gameObject.SetActive(true);
                // The first argument is the time left until the gift's end, time plus duration,
                // measured from the provider's current time.
                _inboxGift.StartTick(((long)endTime - _logic.TimeProvider.GetTime()), 0);
                _giftTick = _logic.GlobalTicks.AddAt(endTime);
                _giftTick.Complete += UpdateGift;
            } else {
                _inboxGift.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows the indicator only on the primary owned map, and only when the player is a member
        /// of the clan's war or the clan holds an unexpired war invitation. An invitation takes
        /// precedence over a running war.
        /// </summary>
        private void UpdateClanWarIndicator() {
            var inlocal = _dataCenter.MapModel.IsPrimaryOwnedMap();
            var inClanWar = _logic.Clan != null && _logic.Clan.war != null && _logic.Clan.war.members.ContainsKey(_logic.Data.self.userId);
            var hasWarInvitation = _logic.Clan != null && _logic.Clan.warInvitation != null && _logic.TimeProvider.GetTime() < _logic.Clan.warInvitation.expireTime;

            if(!inlocal || (!inClanWar && !hasWarInvitation)) {
                _clanWar.gameObject.SetActive(false);
                return;
            }
            _clanWar.gameObject.SetActive(true);

            // The previous tick is dropped first, so an old completion cannot hide the indicator
            // later.
            if (_clanWarTick != null) {
                _clanWarTick.Dispose();
                _clanWarTick = null;
            }

            if(hasWarInvitation) {
				_clanWarTick = _logic.GlobalTicks.AddAt(_logic.Clan.warInvitation.expireTime);
                _clanWarTick.Complete += () => { _clanWar.gameObject.SetActive(false); };
                _clanWar.SetText(Locale.TryGet("clan_war_challenge"));
            } else if(inClanWar) {
                var endTime = _logic.Clan.war.GetWarEndTime(_logic.Defs.clan.war);
                var totalDuration = _logic.Defs.clan.war.GetWarTotalDuration();

				_clanWarTick = _logic.GlobalTicks.AddAt(endTime);

                _clanWarTick.Complete += () => { 
                    _clanWar.gameObject.SetActive(false);
                };

                // The bar receives total duration and elapsed time. For example, a total of 1000
                // with the end at 700 and the time now 400 leaves 300, so 700 has elapsed.
                _clanWar.StartTick(totalDuration, totalDuration - (endTime - _logic.TimeProvider.GetTime()));
            }
        }
        
        /// <summary>
        /// Re-hooks build thread changes for the newly initialized map, refreshes the builders
        /// widgets, and then updates MarketManager.
        /// </summary>
        private void OnMapModelInited() {
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;
            _dataCenter.MapModel.BuildThreadsChanged += OnBuildThreadsChanged;
            OnBuildThreadsChanged(-1, null);
            MarketManager.Update();
        }

        /// <summary>
        /// Enabled only when a builders base exists, the first one is upgradable, and the state is
        /// a location. The builders bar's own Button, if it has one, follows the same flag.
        /// </summary>
        private void UpdateBuildersButton() {
            var builders = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>();
     
            var enabled = builders != null && builders.Count > 0 && builders[0].IsUpgradable && GameStateManager.GameState.IsLocation;
            _addBuildersButton.interactable = enabled;

            var builderBtn = _builders.gameObject.GetComponent<Button>();
            if(builderBtn != null) {
                builderBtn.interactable = enabled;
            }
        }

        /// <summary>
        /// Both this handler and OnPacksChanged ignore their arguments and re-evaluate both offers.
        /// </summary>
        private void OnLocalOfferDataChanged(LocalOfferData data) {
            UpdateOffers();
        }

        private void OnPacksChanged(string[] strings) {
            UpdateOffers();
        }

		/// <summary>
		/// Reads the time once so both offers are evaluated against the same moment; the queries
		/// take it as a double.
		/// </summary>
		private void UpdateOffers() {
			var time = _logic.TimeProvider.GetTime();
			var localOffer = _logic.Queries.GetActiveLocalOffer ((double)time);
			var globalOffer = _logic.Queries.GetActiveGlobalOffer ((double)time);


			UpdateOffer(time, localOffer, _localOffer, ref _localPackTick);
			UpdateOffer(time, globalOffer, _globalOffer, ref _globalPackTick);
		}

        /// <summary>
        /// Hides the offer bar outside the primary owned island and while ScreenHeroSelect is open;
        /// that early return leaves any pending tick untouched. Otherwise the bar shows only for an
        /// active offer, its old tick is replaced, and a new tick hides the bar at the offer's end.
        /// </summary>
        private void UpdateOffer(long time, OfferData offer, TimeProgressBar progress, ref ITickEvent tick) {
            var inLocal = GameStateManager.GameState.IsLocation && _dataCenter.MapModel.IsPrimaryOwnedMap();
            if (!inLocal || _guiManager.TryGet<ScreenHeroSelect>() != null) {
                progress.gameObject.SetActive(false);
                return;
            } else {
                progress.gameObject.SetActive(offer != null);
            }

            if (tick != null) {
                tick.Dispose();
                tick = null;
            }

            if (offer == null) return;

            tick = _logic.GlobalTicks.AddAt(offer.endTime);

			tick.Complete += () => { progress.gameObject.SetActive(false); };
			// Passes total duration and elapsed time. For example, an offer from 1000 to 4600 at
			// time 2800 gives 3600 and 1800.
			progress.StartTick((long)(offer.endTime - offer.startTime), (long)(time - offer.startTime));
		}

        /// <summary>
        /// Takes the first rewarded item in GetItems order, while UpdateGift sorts by end time. It
        /// throws when no rewarded item exists.
        /// </summary>
        public void OnGiftPressed() {
            var gift = _dataCenter.InboxModel.GetItems().FirstOrDefault(i => i.reward != null);
            if (gift == null) throw new Exception("No reward with gift found");
            var wnd = _guiManager.Show<InboxWindow>(DisplayMode.Hide);
            wnd.Init(gift.id);
        }

	    public void GlobalOfferPressed() {
			OfferDialog popup = _guiManager.Show<OfferDialog>(DisplayMode.Hide);
			popup.InitGlobal();
		}

		public void LocalOfferPressed() {
			OfferDialog popup = _guiManager.Show<OfferDialog>(DisplayMode.Hide);
			popup.InitLocal();
		}
        
        /// <summary>
        /// With an active war it opens the clan global map; otherwise it goes to our carrier.
        /// </summary>
        public void OnClanWarPressed() {
            if(_logic.Clan.war != null) {
                GameStateManager.OpenClanGlobalMap();
            } else {
                GameStateManager.GoToOurCarrier(null);
            }
        }
		
		/// <summary>
		/// Disposes the tick and nulls the caller's field, so calling it again or on null does
		/// nothing.
		/// </summary>
		private void DisposeTick(ref ITickEvent tick) {
			if(tick == null) return;
			tick.Dispose();
			tick = null;
		}

        /// <summary>
        /// Cancels all pending ticks and removes the model, clan, offer, map, camera and progress
        /// bar subscriptions made in Init and InitValues.
        /// </summary>
        public override void Dispose() {
            base.Dispose();

            DisposeTick(ref _localPackTick);
            DisposeTick(ref _globalPackTick);
            DisposeTick(ref _clanWarTick);
            DisposeTick(ref _giftTick);

            _logic.Data.self.offers.localChanged -= OnLocalOfferDataChanged;
            
            if (_logic.Data.self.offers.local != null) {
                _logic.Data.self.offers.local.packsChanged -= OnPacksChanged;
            }

            if (_logic.Data.self.offers.global != null) {
                _logic.Data.self.offers.global.packsChanged -= OnPacksChanged;
            }

            // Only the clan current at this moment is unhooked.
            if (_logic.Clan != null) {
                _logic.Clan.warChanged -= OnClanWarChanged;
            }
            _logic.ClanChanged -= OnClanChanged;

            _dataCenter.PlayerModel.ResourceChanged -= OnResourceChanged;
            _dataCenter.PlayerModel.NameChanged -= OnNameChanged;
            _dataCenter.PlayerModel.ExpChanged -= OnExpChanged;
            _dataCenter.PlayerModel.RatingChanged -= OnRatingChanged;
            _dataCenter.PlayerModel.ResourceLimitChanged -= OnResourceLimitChanged;
            _dataCenter.MapModel.OnMapModelInited -= OnMapModelInited;
            _dataCenter.MapModel.BuildThreadsChanged -= OnBuildThreadsChanged;

            _taskList.Dispose();

            // Each camera may be absent at teardown, so both are null-checked.
            var camera = CameraManager.Instance.GetCamera(CameraType.LocalIsland);
		    if (camera != null) {
                camera.DragStarted -= CloseInfoPanels;
		    }
		    camera = CameraManager.Instance.GetCamera(CameraType.GlobalMap);
		    if (camera != null) {
                camera.DragStarted -= CloseInfoPanels;
		    }

            _exp.OnStageCapacityChanged -= OnProgressBarLevelChanged;
            if (_logic.Clan != null && _logic.Clan.war != null) {
                _logic.Clan.war.stageChanged -= OnWarStageChanged;
            }
        }
        
        /// <summary>
        /// A limit change reveals the bar even if InitValues hid it, applies the new capacity and
        /// reloads the current amount from the player model.
        /// </summary>
        private void OnResourceLimitChanged(string id, int val) {
            if(_resources.ContainsKey(id)) {
				_resources[id].gameObject.SetActive(true);
                _resources[id].SetCapacity(val);
                _resources [id].SetValue(_dataCenter.PlayerModel.GetResource(id), false);
            }
        }

        /// <summary>
        /// Skips work when the level is unchanged; otherwise it shows the zero-based level plus one
        /// and remembers it.
        /// </summary>
        private void OnLvlChanged(int lvl) {
            if(_curLevel == lvl) {
                return;
            }

            _levelLabel.text = string.Format("{0}", lvl + 1);
            _curLevel = lvl;
        }

        private void OnExpChanged(int exp) {
            _exp.SetValue(exp, true);
        }

        private void OnNameChanged(string name) {
            _nameText.text = name;
        }

        private void OnRatingChanged(int rating) {
            _rating.text = rating.ToString();
        }

        /// <summary>
        /// Events for ids without a bar, such as resources not in the map, are ignored.
        /// </summary>
        private void OnResourceChanged(string id, int val) {
            if(_resources.ContainsKey(id)) {
                _resources[id].SetValue(val, false);
            }
        }

        /// <summary>
        /// Capacity is the maximum build threads and the value is the free ones; for example, a max
        /// of 3 with 1 in use shows 2 of 3.
        /// </summary>
        private void OnBuildThreadsChanged(int itemId, IMapItemModel model) {
            _builders.SetCapacity(_dataCenter.MapModel.MaxBuildThreads);
            _builders.SetValue(_dataCenter.MapModel.MaxBuildThreads - _dataCenter.MapModel.CurrentBuildThreads, false);
            UpdateBuildersButton();
        }

        /// <summary>
        /// Reuses an open market screen if there is one; otherwise it shows a new one. The shield
        /// and builders handlers do the same.
        /// </summary>
        public void OnAddRealsClicked() {
            var screen = _guiManager.TryGet<ScreenMarket>() ?? _guiManager.Show<ScreenMarket>(DisplayMode.Hide);
            screen.Init(MarketType.Premium, "real", isPay: true, forceClose: false);
        }

        public void OnAddShieldsClicked() {
            var screen = _guiManager.TryGet<ScreenMarket>() ?? _guiManager.Show<ScreenMarket>(DisplayMode.Hide);
            screen.Init(MarketType.Premium, "shield", isPay: true, forceClose: false);
        }

        /// <summary>
        /// Only logs when no builders base exists, and does nothing when the base cannot be
        /// upgraded.
        /// </summary>
        public void OnAddBuildersClicked() {
            var builders = _dataCenter.MapModel.GetMapItems<BuildersBaseModel>();
            if (builders == null || builders.Count < 1) {
                Debug.LogWarning("Builders base hasn't been found!");
            } else if (builders[0].IsUpgradable) {
                var screen = _guiManager.TryGet<ScreenMarket>() ?? _guiManager.Show<ScreenMarket>(DisplayMode.Hide);
                screen.Init(MarketType.Premium, "builders_base_name", isPay: false, forceClose: false);
            }
        }

        /// <summary>
        /// Passes the displayed level, experience gained inside the level, and the span of the
        /// level. For example, experience 350 with the level starting at 250 and the next at 500
        /// gives 100 of 250.
        /// </summary>
        public void OnLevelClicked() {
            HideAllTooltips();
            
            _levelTooltip.Init(_dataCenter.PlayerModel.Level + 1, _dataCenter.PlayerModel.Experience - _dataCenter.PlayerModel.CurLevelExperience
                             , _dataCenter.PlayerModel.NextLevelExperience - _dataCenter.PlayerModel.CurLevelExperience);
        }

        public void OnRatingClicked() {
            HideAllTooltips();
            _ratingTooltip.Init(Locale.TryGet("rating"), Locale.TryGet("rating_tooltip_label"));
        }

        private void HideAllTooltips() {
            foreach(var tooltip in Tooltips) {
                tooltip.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Unknown types do nothing. Otherwise it hides other tooltips and fills the resource
        /// tooltip with rate, tribute, amount, capacity and protected amount.
        /// </summary>
        public void OnResourceClicked(string type) {
            if(_resources.ContainsKey(type)) {
                HideAllTooltips();
                var res = _resources[type];
                var playerModel = _dataCenter.PlayerModel;

                // The gold tribute depends on the number of owned zones; other resources have a
                // per-type rate.
                var tribute = 0;
                if(type == "gold") {
                    var zonesCount = _dataCenter.GlobalMapModel.GetOwnedZonesCount();
                    tribute = _dataCenter.GlobalMapModel.GetGoldTributeRate(zonesCount);
                } else {
                    tribute = _dataCenter.GlobalMapModel.GetResTributeRate(type);
                }
                
                var cap = playerModel.GetCapacity(type);
                var count = playerModel.GetResource(type);

                // Only the first safe box counts. Protection is its capacity for this type plus
                // its protection percent of any amount above that. For example, capacity 1000, 20
                // percent and 3000 held give 1000 + 2000 * 20 / 100 = 1400. Without a safe box it
                // stays 0.
                var protection = 0;
                var safeBoxes = _dataCenter.MapModel.GetMapItems<SafeBoxModel>();
                if(safeBoxes != null && safeBoxes.Count > 0) {
                    var safeLvlDef = safeBoxes[0].LevelDef;
                    protection = safeLvlDef.capacity.ContainsKey(type) ? safeLvlDef.capacity[type] : 0;
                    if(count > protection) {
                        protection += (int)((count - protection) * safeLvlDef.protection / 100f);
                    }
                }

                _resourceTooltip.Init(type, GetResourceRate(type), tribute, count, cap, protection);
                _resourceTooltip.transform.localPosition = new Vector3(res.transform.localPosition.x, _resourceTooltip.transform.localPosition.y); // Don't change here x!
            }
        }

        /// <summary>
        /// Takes the base rate from resourcesRate, or 0 if absent, and scales it by one plus the
        /// summed skill power of qualifying heroes. For example, base 100 with skill powers 0.1 and
        /// 0.25 gives 135.
        /// </summary>
        private int GetResourceRate(string type) {
            int count = 0;
            if(_logic.Data.self.resourcesRate != null && _logic.Data.self.resourcesRate.ContainsKey(type)) {
                count = (int)_logic.Data.self.resourcesRate[type];
            }

            var percents = new Dictionary<string, double>();
            foreach (var hero in _logic.Data.self.heroes.Values) {
                // Only heroes on the primary map that are placed on a map item are counted.
                if (hero.mapId != _logic.Data.self.primaryMap || hero.mapItemId == null) continue;
                var heroDef = _logic.Defs.heroes[hero.heroId];
                var skillDef = _logic.Defs.heroSkills[heroDef.skillId];
                var resSkillDef = skillDef.effect.resGenIncrease;
                if (resSkillDef == null) continue;
                // A skill with no resource id boosts every resource; otherwise it must match this
                // type.
                if (resSkillDef.resourceId != null && resSkillDef.resourceId != type) continue;
                // A hero without a fusion counter is treated as 0 fusions.
                var fusionCount = hero.fusionCounter ?? 0;
                var skillPower = _logic.Queries.CalculateSkillPower(heroDef.skillId, fusionCount);
				if (!percents.ContainsKey(type)) {
					percents[type] = skillPower;
				} else {
					percents[type] += skillPower;
				}
			}
            // Skill power is relative by himself. If player has no hero with skill just 1 coeff is used (base resource gen)
			var skillCoeff = (!percents.ContainsKey(type)) ? 1 : 1 + percents[type];
            // The cast truncates, so 100 * 1.155 gives 115.
            return (int)(count * skillCoeff);
        }

        /// <summary>
        /// Stops any running countdown first. With shield time left it shows the time and starts a
        /// repeating one-second refresh; otherwise it shows the "no shield" text. The repeating
        /// timer is stopped only by the next call, which OnBuffChanged makes for shield buffs.
        /// </summary>
        public void InitShieldStatus() {
            this.StopBehaviourTimer(ref _updateShieldStatusTimer);
            var shieldTime = _dataCenter.BuffModel.GetTimerTimeLeftOfBuffType("shield");
            if(shieldTime > 0) {
                _shieldStatusText.text = Converter.MsToFormatedString((long)shieldTime, false, false);
                _updateShieldStatusTimer = this.StartBehaviourTimer(1f, true, () => {
                    var shieldTime1 = _dataCenter.BuffModel.GetTimerTimeLeftOfBuffType("shield");
                    _shieldStatusText.text = Converter.MsToFormatedString((long)shieldTime1, false, false);
                });
            } else {
                _shieldStatusText.text = Locale.TryGet("shield_none_text");
            }
        }

        private void OnBuffChanged(string buffId, string buffType) {
            if(buffType == "shield") {
                InitShieldStatus();
            }
        }

        /// <summary>
        /// The bar's stage index is used directly as the zero-based player level; the upper value
        /// is ignored.
        /// </summary>
        public void OnProgressBarLevelChanged(int index, int upperValue) {
            OnLvlChanged(index);
        }

        #region BattleReports block
        private BattleReportsPanel _battleReportsPanel;
        private IEnumerator _battleReportsCoroutine;

        /// <summary>
        /// Toggles the battle reports panel and stops any slide already running. Opening creates
        /// the panel in the container, marks new reports as viewed, refreshes the counter, clears
        /// map selection, raises OnInfoPanelOpen and slides to x 0. Closing slides to minus the
        /// prefab width and then destroys the panel.
        /// </summary>
        public void OnBattleReportsButton() {
			if(_battleReportsCoroutine != null) {
				StopCoroutine(_battleReportsCoroutine);
				_battleReportsCoroutine = null;
			}
            float deltaWidth = _battleReportsPrefab.transform.GetRectTransform().sizeDelta.x;            
            float destinationPosX;
            Action onFinishAnimationAction;
            if (!IsBattleReportsPanelOpen()) {          
				destinationPosX = 0;
                _battleReportsPanel = _battleReportsPrefab.InstantiateInParent<BattleReportsPanel>(_battleReportsContainer);
                _battleReportsPanel.Init(_guiManager, _logic, _dataCenter, gameObject, CloseBattleReports);
                // Reports are marked as viewed only when there are new ones.
                if(_dataCenter.BattleReportsManager.NewBattleReportsCount() > 0) {
                    _dataCenter.BattleReportsManager.MarkReportsAsViewed();
                }
				UpdateNewBattleReportsCount();
				MapItemBase.ClearSelection();
                onFinishAnimationAction = () => {
                    _battleReportsCoroutine = null;
                };  
                if(OnInfoPanelOpen != null) {
                    OnInfoPanelOpen.Invoke();
                }
            } else {
                destinationPosX = -deltaWidth;
                _battleReportsPanel.Unselect();
                onFinishAnimationAction = () => {
                    _battleReportsCoroutine = null;
                    Destroy(_battleReportsPanel.gameObject);
                    _battleReportsPanel = null;
                };
            }
            // At the lowest quality level the slide is skipped: the position is set at once and
            // the finish action runs immediately.
            if(QualitySettings.GetQualityLevel() != 0) {
                _battleReportsCoroutine = AnimatePanel(_battleReportsContainer, destinationPosX, 0.3f, onFinishAnimationAction);
                StartCoroutine(_battleReportsCoroutine);
            } else {
				Vector2 position = _battleReportsContainer.anchoredPosition;
				position.x = destinationPosX;
				_battleReportsContainer.anchoredPosition = position;
                onFinishAnimationAction();
            }
        }

        /// <summary>
        /// Open means a panel instance exists, so this stays true during the closing slide until
        /// the finish action destroys it.
        /// </summary>
        public bool IsBattleReportsPanelOpen() {
            return _battleReportsPanel != null;
        }

        public void CloseBattleReports() {
            if(IsBattleReportsPanelOpen()) {
                OnBattleReportsButton();
            }
        }

        /// <summary>
        /// Each frame it lerps from the current position toward the target with t equal to elapsed
        /// divided by duration, so movement eases out. After the duration it snaps to the target
        /// and calls onFinish. If the coroutine is stopped early, onFinish never runs.
        /// </summary>
        private IEnumerator AnimatePanel(RectTransform panel, float toXValue, float animationTime, Action onFinish) {
            Vector2 targetPosition= panel.anchoredPosition;
            targetPosition.x = toXValue;
            float timePass = 0f;
            while(timePass <= animationTime) {
                timePass += Time.deltaTime;
                panel.anchoredPosition = Vector3.Lerp(panel.anchoredPosition, targetPosition, timePass / animationTime);
                yield return null;
            }
            panel.anchoredPosition = targetPosition;
			onFinish();
        }

        public bool HasBattleReports() {
            return _logic.Data.self.battleReports.Count > 0;
        }

        /// <summary>
        /// Pushes the manager's new report count into the badge counter.
        /// </summary>
        public void UpdateNewBattleReportsCount() {
            int newBattleReportsCount = _dataCenter.BattleReportsManager.NewBattleReportsCount();
            _battleReportsCounter.SetValue(newBattleReportsCount);
        }
        #endregion


        #region Tasks block
        private IEnumerator _tasksCoroutine;

        /// <summary>
        /// Toggles the tasks panel. The open state comes from the container position, not from a
        /// flag: opening slides left by the container width, and closing returns it to x 0. At the
        /// lowest quality level it snaps without animating.
        /// </summary>
        public void OnTasksButtonClick() {
			if(_tasksCoroutine != null) {
				StopCoroutine(_tasksCoroutine);
				_tasksCoroutine = null;
			}

			float destinationPosX;
			if(IsTasksPanelOpen()) {
				destinationPosX = 0;
				_taskList.OnClose();

			} else {
				_taskList.OnOpen();
				destinationPosX = -_tasksContainer.sizeDelta.x;
				MapItemBase.ClearSelection();
                if(OnInfoPanelOpen != null) {
                    OnInfoPanelOpen.Invoke();
                }
			}
            if(QualitySettings.GetQualityLevel() != 0) {
                _tasksCoroutine = AnimatePanel(_tasksContainer, destinationPosX, 0.3f, () => {
                    _tasksCoroutine = null;
                });
                StartCoroutine(_tasksCoroutine);
            } else {
				Vector2 position = _tasksContainer.anchoredPosition;
				position.x = destinationPosX;
				_tasksContainer.anchoredPosition = position;
            }
        }

        /// <summary>
        /// Any offset beyond 0.01 counts as open, so a panel stopped mid-slide is treated as open.
        /// </summary>
        public bool IsTasksPanelOpen() {
            return Math.Abs(_tasksContainer.anchoredPosition.x) > 0.01;
        }

        public void CloseTasks() {
            if(IsTasksPanelOpen()) {
                OnTasksButtonClick();
            }
        }
        #endregion

        /// <summary>
        /// True while either side panel is open.
        /// </summary>
        public bool IsInfoPanelsOpen() {
            return IsBattleReportsPanelOpen() || IsTasksPanelOpen();
        }

        public void CloseInfoPanels() {
            CloseBattleReports();
            CloseTasks();
        }

        /// <summary>
        /// Only additions to the GUI stack close the panels; removals are ignored.
        /// </summary>
        private void OnGuiStackChanged(GuiControllerBase controller, bool added) {
            if(added) {
                CloseInfoPanels();
            }
        }

        private void OnTutorialDialogShow() {
            CloseInfoPanels();
        }

        /// <summary>
        /// Toggles the builders bar and re-evaluates whether its buttons are interactable.
        /// </summary>
        public void ShowBuilders(bool show) {
            _builders.gameObject.SetActive(show);
            UpdateBuildersButton();
        }

        /// <summary>
        /// Closes both panels, then hides their containers so neither can be reopened until
        /// ShowInfoPanelsButtons runs.
        /// </summary>
        public void HideInfoPanelsButtons() {
            CloseInfoPanels();
            _battleReportsContainer.gameObject.SetActive(false);
            _tasksContainer.gameObject.SetActive(false);
        }

        public void ShowInfoPanelsButtons() {
            _battleReportsContainer.gameObject.SetActive(true);
            _tasksContainer.gameObject.SetActive(true);
        }

        /// <summary>
        /// After updating the badge setting, refreshes the local screen's market counter if that
        /// screen is open.
        /// </summary>
        public void SetDisableBadges(bool value) {
            MarketManager.SetDisableBadges(value);
            var screen = _guiManager.TryGet<ScreenLocal>();
            if(screen != null) {
                screen.UpdateMarketCounter();
            }
        }
    }
}
