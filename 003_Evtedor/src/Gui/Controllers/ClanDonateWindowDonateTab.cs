/*
 * Runs the clan donation tab: for each donatable resource it shows the clan's stock, the player's
 * stock and a donate slider, along with a donation-experience bar, the next level's reward and the
 * donate or limit-reset button. Init must run first. It stores the services, subscribes to
 * shared-logic change events, builds the three element sets keyed by resource id and the
 * experience thresholds, and then renders. UpdateView is the central refresh. Slider moves go
 * through OnDonateResourceValueChanged, which only previews the stock and experience changes
 * without committing them. OnDonate checks clan storage, passes through spend and confirmation
 * dialogs, and ends in DoDonate. Chest results pushed by the logic are queued and shown one at a
 * time, each OpenChestManager completion advancing the queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Utils;
using Evtedor.Fx.Chest;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Models;
using Evtedor.SharedLogic;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

namespace Evtedor.Gui.Controllers {
    public class ClanDonateWindowDonateTab : MonoBehaviour, IDisposable {
        /// <summary>
        /// Number of extra thresholds appended after the defined donate levels so the bar has
        /// targets past the last configured level. They are extrapolated from the last two defined
        /// levels, so at least two must exist.
        /// </summary>
        private const int _generatedLevelsCount = 70;

        [SerializeField] private GameObject _resourceProgressPrefab;
        [SerializeField] private GameObject _containerClanResources;
        [SerializeField] private GameObject _containerOursResources;

        [SerializeField] private GameObject _resourceDonatePrefab;
        [SerializeField] private GameObject _containerDonateResources;

        [SerializeField] private Text _levelText;
        [SerializeField] private Elements.BoostHeroDialogProgressBar _expProgressBar;

        [SerializeField] private Image _rewardImage;
        [SerializeField] private Text _rewardCountText;

        [SerializeField] private Button _donateButton;
        [SerializeField] private Text _donateButtonText;

        [SerializeField] private Button _resetLimitButton;
        [SerializeField] private Text _resetLimitButtonText;

        [SerializeField] private ResourceTooltip _resourceTooltip;
        [SerializeField] private ClanBankResetTimer _resetTimer;

        private ISharedLogic _logic;
        private DataCenter _dataCenter;
        private GuiManager _guiManager;
        private SpritesMap _spritesMap;

        private OpenChestManager _openChestManager;

        /// <summary>
        /// Clan-stock elements keyed by resource id. This and the two dictionaries below are filled
        /// in Init for every donatable resource, and later methods index them directly, assuming
        /// the same resource set.
        /// </summary>
        private readonly Dictionary<string, ResourceProgressElement> _clanResources =
            new Dictionary<string, ResourceProgressElement>();

        private readonly Dictionary<string, ResourceProgressElement> _oursResources =
            new Dictionary<string, ResourceProgressElement>();

        private readonly Dictionary<string, ResourceDonateElement> _donateResources =
            new Dictionary<string, ResourceDonateElement>();

        /// <summary>
        /// Callback supplied to Init. It is invoked when the storage-limit dialog is confirmed,
        /// including before the market is opened.
        /// </summary>
        private event Action _close;

        /// <summary>
        /// Handle to the loaded reward icon. It is disposed before being replaced in UpdateReward
        /// and again in Dispose.
        /// </summary>
        private IResource<Sprite> _resource;

        private IEnumerator _donateTextUpdateTimer;
        /// <summary>
        /// UpdateView sets this to its own argument for the duration of a refresh and restores true
        /// afterwards. Slider callbacks fired by SetValue inside a non-animated refresh therefore
        /// don't animate, while later user moves do.
        /// </summary>
        private bool _updateAnimated = true;

        /// <summary>
        /// Pending chest-result displays. The head entry is the one currently on screen and is
        /// removed only when OpenChestManager reports completion.
        /// </summary>
        private readonly List<Action> _openChestActions = new List<Action>();

        /// <summary>
        /// The number of resets already bought picks the cost entry, clamped to the last one. With
        /// costs {10, 20, 50}, a counter of 5 gives index 2, which is 50; a null counter counts as
        /// 0, which gives 10.
        /// </summary>
        private int GetResetCost() {
            var counter = _logic.Data.self.clanDonateLimitResets.GetValueOrDefault();
            var costs = _logic.Defs.clan.clanDonateLimitResetCost;
            var index = counter < costs.Length ? counter : costs.Length - 1;
            return costs[index];
        }

        /// <summary>
        /// Shows a modal quoting the cost in "real" and the player's current "real" balance, with a
        /// cost check attached; OK sends the reset command. The view refreshes through the
        /// clanDonateLimitResetsChanged handler, not here.
        /// </summary>
        public void ResetDonateLimits() {
            var cost = GetResetCost();
            var costModel = PlayerResources.Create(new Dictionary<string, int> { { "real", cost } });

            var renewModal = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, false);
            renewModal.InitOkDialogWithArgs("clan_donate_window_reset_title",
                Elravan.Locale.Locale.TryGet("clan_donate_window_reset_desc", cost.ToString(),
                    _logic.Data.self.player.resources["real"]),
                cost.ToString());
            renewModal.InitCostCheck(costModel);
            renewModal.OnOkCallback += () => _logic.Commands.ResetClanDonateResourcesLimitForReal();
        }

        public void Init(ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager,
            SpritesMap spritesMap, Action close) {
            _logic = sharedLogic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            _spritesMap = spritesMap;
            _close = close;

            // Removing each handler before adding it keeps a single subscription if Init runs
            // again on the same instance.
            _logic.Data.self.openChestResultsChanged -= OnOpenChestResultsChanged;
            _logic.Data.self.openChestResultsChanged += OnOpenChestResultsChanged;

            _logic.Data.self.clanDonateLimitResetsChanged -= OnClanDonateLimitReset;
            _logic.Data.self.clanDonateLimitResetsChanged += OnClanDonateLimitReset;

            _resetTimer.Init(_logic, _dataCenter.ClanManager);

            // A fresh manager is created on each Init; its Complete event drives the chest-result
            // queue forward.
            _openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
            _openChestManager.Complete += OpenChestManagerOnComplete;

            // Offset added after converting an element's world position into the tooltip parent's
            // local space.
            var toolTipOffset = new Vector3 { x = 5, y = -40 };

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources) {
                var sprite = _spritesMap.GetSprite(resource);

                var elementClan =
                    _resourceProgressPrefab.InstantiateInParent<ResourceProgressElement>(_containerClanResources);
                elementClan.Init(sprite);
                _clanResources[resource] = elementClan;
                // Both button closures below read this local rather than the loop variable.
                string capturedResource = string.Copy(resource);

                // The clan tooltip shows the clan amount (0 when the key is missing) and the clan
                // capacity, passing -1 for the rate and protection values that the player's
                // tooltip fills in.
                elementClan.GetComponentInChildren<Button>().onClick.AddListener(() => {
                    int value = 0;
                    _logic.Clan.resources.TryGetValue(capturedResource, out value);
                    int valueMax = _dataCenter.ClanManager.GetResourceCapacity(capturedResource);
                    _resourceTooltip.Init(capturedResource, -1, -1, value, valueMax, -1);
                    _resourceTooltip.transform.localPosition = _resourceTooltip.transform.parent.worldToLocalMatrix
                        .MultiplyPoint(elementClan.transform.position) + toolTipOffset;
                });

                var elementOurs =
                    _resourceProgressPrefab.InstantiateInParent<ResourceProgressElement>(_containerOursResources);
                elementOurs.Init(sprite);
                _oursResources[resource] = elementOurs;

                elementOurs.GetComponentInChildren<Button>().onClick.AddListener(() => {
                    var playerModel = _dataCenter.PlayerModel;
                    int rate = 0;

                    // The gold tribute rate depends on how many zones are owned; every other
                    // resource's rate is looked up by its id.
                    if (capturedResource == "gold") {
                        var ownedZones = _dataCenter.GlobalMapModel.GetOwnedZonesCount();
                        rate = _dataCenter.GlobalMapModel.GetGoldTributeRate(ownedZones);
                    } else {
                        rate = _dataCenter.GlobalMapModel.GetResTributeRate(capturedResource);
                    }

                    int valueMax = playerModel.GetCapacity(capturedResource);
                    int value = playerModel.GetResource(capturedResource);
                    int maxProtectedResource = 0;

                    // Protected amount is based on the first safe box's level: stock up to its
                    // capacity is fully protected, plus protection percent of any excess. With
                    // capacity 1000, protection 20 and 6000 held, that is 1000 + 5000 × 20 / 100 =
                    // 2000. With no safe box it stays 0.
                    List<SafeBoxModel> safeboxList = _dataCenter.MapModel.GetMapItems<SafeBoxModel>();
                    if (null != safeboxList && safeboxList.Count > 0) {
                        SafeBoxLevelDef def = safeboxList[0].LevelDef;
                        maxProtectedResource = def.capacity.ContainsKey(capturedResource) ? def.capacity[capturedResource] : 0;
                        if (value > maxProtectedResource) {
                            maxProtectedResource += (int) ((value - maxProtectedResource) * def.protection / 100.0f);
                        }
                    }

                    // GetResourceRate supplies the hero-boosted production rate for this resource.
                    _resourceTooltip.Init(capturedResource, GetResourceRate(capturedResource), rate, value, valueMax,
                        maxProtectedResource);
                    _resourceTooltip.transform.localPosition = _resourceTooltip.transform.parent.worldToLocalMatrix
                        .MultiplyPoint(elementOurs.transform.position) + toolTipOffset;
                });

                var elementDonate =
                    _resourceDonatePrefab.InstantiateInParent<ResourceDonateElement>(_containerDonateResources);
                elementDonate.Init(resource, sprite);
                // Slider changes are routed to the preview logic in OnDonateResourceValueChanged.
                elementDonate.OnValueChanged += OnDonateResourceValueChanged;
                _donateResources[resource] = elementDonate;
            }

            // Thresholds start with the defined levels' exp values, followed by the generated
            // ones.
            int[] expLevels = new int[_logic.Defs.clanDonateLevels.Length + _generatedLevelsCount];

            for (int i = 0; i < _logic.Defs.clanDonateLevels.Length; i++) {
                ClanDonateLevelDef def = _logic.Defs.clanDonateLevels[i];
                expLevels[i] = def.exp;
            }

            // The step is the gap between the last two defined thresholds. If those are 900 and
            // 1000, the step is 100, and the generated levels run 1100, 1200 and so on up to 1000
            // + 70 × 100 = 8000.
            int newLevelStep = _logic.Defs.clanDonateLevels[_logic.Defs.clanDonateLevels.Length - 1].exp -
                               _logic.Defs.clanDonateLevels[_logic.Defs.clanDonateLevels.Length - 2].exp;
            for (int i = 0; i < _generatedLevelsCount; i++) {
                int index = _logic.Defs.clanDonateLevels.Length + i;
                expLevels[index] = expLevels[index - 1] + newLevelStep;
            }

            _expProgressBar.Init(expLevels);
            // Renders once without animation, then asks the logic to reset the daily limits in
            // case the cooldown has already passed.
            UpdateView(false);

            _logic.Commands.TryResetClanDonateResourcesLimit();
        }

        /// <summary>
        /// The counter value is ignored; any change to the reset count simply triggers a
        /// non-animated redraw.
        /// </summary>
        private void OnClanDonateLimitReset(int? resetCounter) {
            UpdateView(false);
        }

        /// <summary>
        /// Starts from the base rate in resourcesRate, truncated to int (0 when absent). It
        /// multiplies that by 1 plus the summed skill power of heroes placed on the primary map
        /// whose resGenIncrease targets this resource or all resources (null resourceId). Skill
        /// level comes from fusionCounter. With a base of 100 and two heroes at 0.1 and 0.25, the
        /// result is 100 × 1.35 = 135. The dictionary only ever holds the one key and serves as an
        /// accumulator.
        /// </summary>
        private int GetResourceRate(string type) {
            int rateValue = 0;

            if (_logic.Data.self.resourcesRate != null && _logic.Data.self.resourcesRate.ContainsKey(type)) {
                rateValue = (int)_logic.Data.self.resourcesRate[type];
            }

            Dictionary<string, double> percentages = new Dictionary<string, double>();

            foreach (Hero hero in _logic.Data.self.heroes.Values) {
                if (hero.mapId != _logic.Data.self.primaryMap || !hero.mapItemId.HasValue) {
                    continue;
                }

                string skill = _logic.Defs.heroes[hero.heroId].skillId;
                RewardIncreaseSkillDef skillEffect = _logic.Defs.heroSkills[skill].effect.resGenIncrease;
                if (skillEffect == null) {
                    continue;
                }

                if (skillEffect.resourceId != null && skillEffect.resourceId != type) {
                    continue;
                }

                int skillLevel = hero.fusionCounter.GetValueOrDefault();
                double percentage = _logic.Queries.CalculateSkillPower(skill, skillLevel);
                if (!percentages.ContainsKey(type)) {
                    percentages[type] = percentage;
                } else {
                    percentages[type] += percentage;
                }
            }

            return (int) (rateValue * (percentages.ContainsKey(type) ? (1 + percentages[type]) : 1));
        }

        private void UpdateView(bool animated) {
            _updateAnimated = animated;
            var donateLevelDef = _logic.Queries.GetClanDonateLevelDef();
            bool allDonateElementsAreDisabled = true;

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources) {
                var valueClan = _dataCenter.ClanManager.GetResource(resource);
                var maximumClan = _dataCenter.ClanManager.GetResourceCapacity(resource);

                var valueOurs = _dataCenter.PlayerModel.GetResource(resource);
                var maximumOurs = _dataCenter.PlayerModel.GetCapacity(resource);

                // Clan rows with zero capacity are hidden, and their donate element is hidden too
                // further below.
                var activeClan = maximumClan > 0;
                _clanResources[resource].gameObject.SetActive(activeClan);
                _clanResources[resource].SetCapacity(maximumClan);
                _clanResources[resource].SetValue(valueClan, _updateAnimated);
                _oursResources[resource].SetCapacity(maximumOurs);
                _oursResources[resource].SetValue(valueOurs, _updateAnimated);

                int resourceDonated = 0;
                if (_logic.Data.self.clanDonateResources != null) {
                    _logic.Data.self.clanDonateResources.TryGetValue(resource, out resourceDonated);
                }

                // Remaining allowance is the level limit minus the amount already donated (0 if
                // none). With a limit of 500 and 200 donated, the slider max becomes 300 and the
                // slider resets to 0. With 500 donated, the slider shows 500 of 500 and is
                // disabled with the limit-reached text.
                int limitResourceLeft = donateLevelDef.limitResources[resource] - resourceDonated;
                bool limitResourceLeftMoreThenZero = limitResourceLeft > 0;
                if (limitResourceLeftMoreThenZero) {
                    _donateResources[resource].SetLimits(limitResourceLeft);
                    _donateResources[resource].SetValue(0);
                }
                else {
                    _donateResources[resource].SetLimits(donateLevelDef.limitResources[resource]);
                    _donateResources[resource].SetValue(donateLevelDef.limitResources[resource]);
                }

                _donateResources[resource]
                    .SetEnabled(limitResourceLeftMoreThenZero, Locale.TryGet("clan_donate_window_limit_reached"));
                // Resources whose limit is zero at the current donate level aren't offered at all.
                bool visibleByPlayerLevel = donateLevelDef.limitResources[resource] > 0;
                _donateResources[resource].gameObject.SetActive(visibleByPlayerLevel && activeClan);

                // A single resource with room left is enough for the button to read "donate"
                // instead of showing a countdown.
                if (limitResourceLeftMoreThenZero) {
                    allDonateElementsAreDisabled = false;
                }
            }

            // Updates experience, reward, button text and then buttons, in that order, and
            // restores the animated flag afterwards.
            UpdateExp(_updateAnimated);
            UpdateReward();
            UpdateButtonText(allDonateElementsAreDisabled);
            UpdateDonateButtons();
            _updateAnimated = true;
        }

        /// <summary>
        /// Releases the reset timer, both logic subscriptions and the reward icon handle.
        /// </summary>
        public void Dispose() {
            _resetTimer.Dispose();
            _logic.Data.self.openChestResultsChanged -= OnOpenChestResultsChanged;
            _logic.Data.self.clanDonateLimitResetsChanged -= OnClanDonateLimitReset;
            if (null != _resource) {
                _resource.Dispose();
            }
        }

        /// <summary>
        /// Both bar values equal the current exp, so no preview segment is shown. The level text is
        /// the 0-based level plus one.
        /// </summary>
        private void UpdateExp(bool animated) {
            var exp = _logic.Data.self.player.clanDonateExp.GetValueOrDefault();

            if (animated) {
                _expProgressBar.SetValueAnimated(exp, exp, 1);
            }
            else {
                _expProgressBar.SetValue(exp, exp);
            }

            _levelText.text = (_logic.Queries.GetClanDonateLevel() + 1).ToString();
        }

        /// <summary>
        /// Displays only the first reward of the next level. The icon comes from the chest def or
        /// from the hero-boost consumable's small icon; other reward types leave iconName null.
        /// </summary>
        private void UpdateReward() {
            var nextState = _logic.Queries.GetClanDonateNextLevelDef();
            var def = nextState.rewards.First();
            string iconName = null;
            int count = def.count;
            if (def.type.chestId != null) {
                ChestDef chestDef = _logic.Defs.chests[def.type.chestId];
                iconName = chestDef.icon;
            }
            else if (def.type.heroBoostConsumable != null) {
                HeroBoostConsumableDef boostDef = _logic.Defs.heroBoostConsumables[def.type.heroBoostConsumable];
                iconName = boostDef.smallIcon;
            }

            // The previous icon handle is released before loading the new one, so repeated
            // refreshes hold only one. The sprite is assigned whenever GetAsset delivers it.
            if (null != _resource) {
                _resource.Dispose();
            }

            _resource = ResourceStorage.Instance.Get<Sprite>(iconName);
            _resource.GetAsset(sprite => { _rewardImage.sprite = sprite; });

            // The count label appears only for rewards worth more than one, for example "x3".
            if (count > 1) {
                _rewardCountText.gameObject.SetActive(true);
                _rewardCountText.text = "x" + count;
            }
            else {
                _rewardCountText.gameObject.SetActive(false);
            }
        }

        private void UpdateButtonText(bool allDonateElementsAreDisabled) {
            // Any running countdown is stopped first, so at most one timer drives the text.
            this.StopBehaviourTimer(ref _donateTextUpdateTimer);

            if (allDonateElementsAreDisabled) {
                // When every donate element is at its limit, a repeating one-second timer shows
                // the cooldown. It is filled immediately as well, so the text doesn't lag by a
                // tick.
                _donateTextUpdateTimer = this.StartBehaviourTimer(1.0f, true, SetupButtonTimerText);
                SetupButtonTimerText();
            }
            else {
                _donateButtonText.text = Locale.TryGet("clan_donate_window_donate");
            }
        }

        private void SetupButtonTimerText() {
            // Time left is the last donate time plus the cooldown minus now, treated as
            // milliseconds by the formatter. Donate time 1,000,000, cooldown 3,600,000 and now
            // 4,000,000 leave 600,000.
            var timeLeft =
                (long) _logic.Data.self.clanDonateTime.GetValueOrDefault() +
                (long) _logic.Defs.clan.clanDonateCooldown - _logic.TimeProvider.GetTime();
            if (timeLeft > 0) {
                _donateButtonText.text = Locale.TryGet("clan_donate_window_timer", Converter.MsToFormatedString(timeLeft));
            }
            else {
                // Once the cooldown is over, the countdown stops, a limit reset is requested and
                // the tab redraws.
                this.StopBehaviourTimer(ref _donateTextUpdateTimer);
                _logic.Commands.TryResetClanDonateResourcesLimit();
                UpdateView(false);
            }
        }

        /// <summary>
        /// Collects only enabled elements with a positive amount. Elements at their limit show a
        /// full value but are disabled, so they are excluded; if nothing is chosen the result is
        /// empty.
        /// </summary>
        private Dictionary<string, int> GetDonateResources() {
            var res = new Dictionary<string, int>();

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources) {
                if (!_donateResources[resource].IsEnabled) {
                    continue;
                }

                var count = _donateResources[resource].GetValue();
                if (count > 0) {
                    res[resource] = count;
                }
            }

            return res;
        }

        /// <summary>
        /// Previews the donation: the bar spans from the current exp to exp plus what the chosen
        /// resources would add, and the level text reflects that total.
        /// </summary>
        private void UpdatePossibleExp(bool animated) {
            var resources = GetDonateResources();
            var addedExp = _logic.Queries.ClanDonateResourcesToExp(resources);
            var exp = _logic.Data.self.player.clanDonateExp.GetValueOrDefault();

            var level = _logic.Queries.ClanDonateExpToLevel(exp + addedExp);

            if (animated) {
                _expProgressBar.SetValueAnimated(exp, exp + addedExp, 0.5f);
            }
            else {
                _expProgressBar.SetValue(exp, exp + addedExp);
            }

            _levelText.text = (level + 1).ToString();
        }

        private void OnDonateResourceValueChanged(string resource, int value) {
            // The player's row shows stock minus the amount chosen, floored at 0. Actual player
            // resources are untouched until a donation goes through.
            var valueOurs = _dataCenter.PlayerModel.GetResource(resource) - value;
            if (valueOurs < 0) {
                valueOurs = 0;
            }

            _oursResources[resource].SetValue(valueOurs, _updateAnimated);

            UpdatePossibleExp(_updateAnimated);
            UpdateDonateButtons();
        }

        private void UpdateDonateButtons() {
            var res = GetDonateResources();
            
            // Donate is interactable and undimmed only when something is chosen.
            var buttonEnabled = res.Count > 0;
            _donateButton.interactable = buttonEnabled;
            GuiEffect.DesaturateEnable(_donateButton.gameObject, !_donateButton.interactable);

            // With nothing chosen and at least one resource at its limit, the donate button is
            // swapped for the reset button showing the current reset price.
            if (!buttonEnabled && LimitReached()) {
                _resetLimitButton.gameObject.SetActive(true);
                _resetLimitButtonText.text = GetResetCost().ToString();
                _donateButton.gameObject.SetActive(false);
            }
            else {
                _resetLimitButton.gameObject.SetActive(false);
                _donateButton.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Returns true as soon as any donatable resource's donated amount reaches the current
        /// level's limit. Resources not yet donated are skipped, and a null record returns false.
        /// </summary>
        private bool LimitReached() {
            if (_logic.Data.self.clanDonateResources == null) {
                return false;
            }

            foreach (var resource in _dataCenter.ClanManager.Resources.DonateableResources) {
                if (!_logic.Data.self.clanDonateResources.ContainsKey(resource)) {
                    continue;
                }

                if (_logic.Data.self.clanDonateResources[resource] >= _logic.Queries.GetClanDonateLevelDef().limitResources[resource]) {
                    return true;
                }
            }

            return false;
        }

        public void OnDonate() {
            var resources = GetDonateResources();
            var cost = PlayerResources.Create(resources);
            // Clan storage must be able to take the whole amount; if so, ResourceSpendTool checks
            // the player's stock, and its enough flag decides the confirmation path.
            if (_dataCenter.ClanManager.CanPassResourcesLimits(cost)) {
                ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
                    _dataCenter.PlayerModel.Resources, (enough, builders) => { ConfirmDonate(cost, enough); });
            }
            else {
                // Roles that pass CanEditCarrierItems get a goto button that closes the tab and
                // opens the clan economy market. Everyone else just closes.
                bool canOpenMarket = _dataCenter.ClanManager.GetSelfRole().CanEditCarrierItems();
                string okButton = canOpenMarket ? "goto_button" : "ok_button";
                Action actionOK = canOpenMarket
                    ? () => {
                        _close();
                        _guiManager.Show<ScreenMarket>(DisplayMode.Hide, true).Init(MarketType.ClanEconomy, true, true);
                    }
                    : (Action) (() => { _close(); });
                var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, false);
                dialog.InitOkDialog("storage_limits_reached_title", "storage_limits_reached_text", okButton);
                dialog.OnOkCallback += actionOK;
            }
        }

        private void ConfirmDonate(PlayerResources cost, bool enough) {
            // Only the enough case asks for a yes/no confirmation with a resource view. Otherwise
            // it donates straight away, passing !enough as true to DonateResources.
            if (enough) {
                var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, false);
                dialog.InitYesNoDialog("clan_donate_window_confirm_title", "clan_donate_window_confirm_desc",
                    "yes_button", "no_button");
                dialog.InitResView(cost, "real");
                dialog.OnYesCallback += () => DoDonate(cost, enough);
            }
            else {
                DoDonate(cost, enough);
            }
        }

        private void DoDonate(PlayerResources cost, bool enough) {
            // After the clan manager finishes, the tab redraws with animation.
            _dataCenter.ClanManager.DonateResources(cost.GetData(), !enough, true, () => UpdateView(true));
        }

        private void OnOpenChestResultsChanged(OpenChestResultInfo[] openChestResultInfos) {
            // Display starts only if the queue was empty; otherwise new results wait behind the
            // one on screen. infoLink gives each closure its own entry.
            bool shouldShowChest = _openChestActions.Count == 0;
            foreach (var info in openChestResultInfos) {
                var infoLink = info;
                _openChestActions.Add(() => {
                    _openChestManager.ShowChestResult(infoLink.chest, "clanDonate",
                        infoLink.result, true);
                });
            }

            if (shouldShowChest) {
                ShowChestOpen();
            }
        }

        private void ShowChestOpen() {
            var action = _openChestActions.FirstOrDefault();
            if (null != action) {
                action();
            }
        }

        /// <summary>
        /// Drops the finished head and shows the next entry if there is one.
        /// </summary>
        private void OpenChestManagerOnComplete() {
            _openChestActions.RemoveAt(0);
            ShowChestOpen();
        }
    }
}
