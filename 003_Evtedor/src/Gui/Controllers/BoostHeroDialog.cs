/*
 * Runs a dialog where the player picks an owned hero and selects boost consumables or other heroes
 * to sacrifice, previewing the resulting level, experience and gold cost before committing.
 * TryCreate first runs GotoUnavailableMercCenter, which redirects the player when no usable
 * mercenary center exists; otherwise the dialog is shown and Init either loads a hero through
 * SetHero or shows an empty hero slot. InitSacrificeElements builds one sacrifice element per
 * consumable unit and per other owned hero, and each selection change feeds UpdateBoostResult,
 * which asks the logic queries for the boost outcome and drives SetLevelExp. Boost and DoBoost
 * reuse the _selectedSacrifices and _calculatedBoostGoldCost values stored by the last
 * HasSelection update, then spend gold, run the BoostHero command, reload the hero and send a
 * stats event. _boostApplied marks that refresh so the experience bar does not replay the preview
 * animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Common;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Battle;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Tools;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.queries;

namespace Evtedor.Gui.Controllers
{
    public class BoostHeroDialog : GuiController
    {
        /// <summary>
        /// Data behind one sacrifice element. ButtonId is unique within a list build: consumable
        /// units get "consumableId-index" and heroes get "hero-heroId". The sort in
        /// InitSacrificeElements also uses it as the tiebreak between consumables of equal rarity.
        /// </summary>
        internal abstract class SacrificeEntry
        {
            public string ButtonId;
        }

        internal class SacrificeEntryHero : SacrificeEntry
        {
            public string HeroId;
        }

        /// <summary>
        /// One instance per owned unit, so a count of 3 for an id yields three separate entries and
        /// three buttons.
        /// </summary>
        internal class SacrificeEntryConsmable : SacrificeEntry
        {
            public string ConsumableId;
        }

        /// <summary>
        /// Selects what UpdateBoostResult shows: no hero chosen, a hero that cannot be boosted
        /// further, a boostable hero with nothing selected, or at least one sacrifice selected.
        /// </summary>
        enum State
        {
            NoHero,
            InvalidHero,
            NoSelection,
            HasSelection,
        }

        [SerializeField] private Transform _heroCardContainer;
        [SerializeField] private GameObject _heroCardPrefab;

        [SerializeField] private Transform _sacrificeContainer;
        [SerializeField] private GameObject _sacrificeHeroPrefab;

        [SerializeField] private PriceElement _priceElement;

        [SerializeField] private BoostHeroDialogProgressBar _expProgress;
        [SerializeField] private Text _maxLevelLabel;
        [SerializeField] private Text _currentLevelText;
        [SerializeField] private Text _nextLevelText;

        [SerializeField] private GameObject _boostResult;
        [SerializeField] private GameObject _boostButton;
        [SerializeField] private GameObject _disabledButton;

        [SerializeField] private ScrollRect _scrollRect;

        [SerializeField] private GameObject _notAvailableContainer;
        [SerializeField] private Text _notAvailableLabel;

        /// <summary>
        /// Set by ShowNotAvailable and cleared by HideNotAvailable; GotoNotAvailable runs it after
        /// closing the dialog.
        /// </summary>
        private Action _notAvailableGotoAction;

        /// <summary>
        /// Raised by DoBoost just before SetHero reloads the hero. The next SetLevelExp call
        /// consumes it and resets it.
        /// </summary>
        bool _boostApplied;

        Evtedor.Gui.Controllers.Elements.HeroCardElement _heroCard;
        List<Evtedor.Gui.Controllers.Elements.BoostHeroDialogSacrificeElement> _sacrificeElements;

        /// <summary>
        /// Gold cost from the last HasSelection update. DoBoost spends exactly this amount.
        /// </summary>
        int _calculatedBoostGoldCost;
        /// <summary>
        /// Level the progress display currently reflects. SetHero resets it to the hero's real
        /// level, and each SetLevelExp sets it to the previewed level so the next animation starts
        /// from there.
        /// </summary>
        int _calculatedBoostLevel;
        /// <summary>
        /// Key maps consumable id to the number of selected units; Value holds the selected hero
        /// ids. Both are filled by GetSelectedSacrifices during a HasSelection update.
        /// </summary>
        Pair<Dictionary<string, int>, string[]> _selectedSacrifices;


        /// <summary>
        /// Null while the card holds no hero, as after Init(null).
        /// </summary>
        string HeroId
        {
            get { return _heroCard.Hero != null ? _heroCard.Hero.Id : null; }
        }

        public void SetScrollLock(bool value)
        {
            _scrollRect.enabled = !value;
        }

        /// <summary>
        /// Returns false, doing nothing, only when MercenaryCenterLevel is non-null and at least 0.
        /// A negative level is treated as a center still being built, and a null level as no center
        /// at all. In both of those cases it navigates or offers navigation, then returns true.
        /// Example: a null level leaves both flags false, so gotoMercCenter opens the Support
        /// market and the yes/no dialog is shown.
        /// </summary>
        public static bool GotoUnavailableMercCenter(DataCenter dataCenter, GuiManager guiManager)
        {
            // Absence of Mercenary center on the farm means, that player can't upgrade heroes => gotoMercCenter with the same logic for carrier and farm
            bool mercCenterAvailable = false;
            bool mercCenterBuilding = false;
            var mercCenterlevel = dataCenter.PlayerModel.MercenaryCenterLevel;
            if (mercCenterlevel != null)
            {
                if (dataCenter.PlayerModel.MercenaryCenterLevel.Value >= 0)
                    mercCenterAvailable = true;
                else
                    mercCenterBuilding = true;
            }

            if (mercCenterAvailable)
                return false;

            // gotoMercCenter: navigation to merc center
            Action gotoMercCenter;
            if (mercCenterBuilding)
            {
                gotoMercCenter = () =>
                {
                    // Uses the first MercenaryCenterModel on the current map, then closes hero
                    // lists and dialogs so the camera move and selection are visible.
                    var mercModel = dataCenter.MapModel.GetMapItems<MercenaryCenterModel>()[0];

                    // close any screens with heroes lists
                    guiManager.TryGet<ScreenHeroSelect>(screen => screen.Close());
                    guiManager.CloseAllDialogs();

                    CameraManager.Instance.SetLookPoint(new UnityEngine.Vector3(mercModel.Coords.x, 0, mercModel.Coords.y));
                    dataCenter.MapView.GetMapItemView(mercModel.ItemId).SetSelected();
                };
            }
            else
            {
                gotoMercCenter = () => guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide).Init(MarketType.Support);
            }

            // carrier map has limited map size => we should always goto farm for acc with multiple farms
            bool onPrimaryMap = dataCenter.MapModel.IsPrimaryOwnedMap();

            // show dialog with goto merc center offer on farm if player have mercenary center building on carrier
            if (mercCenterBuilding && onPrimaryMap)
            {
                gotoMercCenter();
            }
            else
            {
                var dialog = guiManager.Show<SimpleDialog>(DisplayMode.Normal);
                dialog.InitYesNoDialog("boost_hero_dialog_title", "boost_hero_dialog_required_merc_center",
                    "goto_button", "cancel_button");
                dialog.OnYesCallback += () =>
                {
                    if (onPrimaryMap)
                    {
                        gotoMercCenter();
                    }
                    else
                    {
                        GameStateManager.ReturnHome(gotoMercCenter);
                    }
                };
            }

            return true;
        }

        /// <summary>
        /// Returns null when the player was redirected; otherwise the shown dialog, which still
        /// needs Init.
        /// </summary>
        public static BoostHeroDialog TryCreate(DataCenter dataCenter, GuiManager guiManager, DisplayMode displayMode = DisplayMode.Normal)
        {
            if (GotoUnavailableMercCenter(dataCenter, guiManager))
                return null;

            return guiManager.Show<BoostHeroDialog>(displayMode);
        }

        public void ShowHelp()
        {
        }

        /// <summary>
        /// Closes first, then runs the action stored by the last ShowNotAvailable.
        /// </summary>
        public void GotoNotAvailable()
        {
            Close();

            _notAvailableGotoAction();
        }

        /// <summary>
        /// The hero card is created once per dialog instance. Both the add and change clicks lead
        /// to the same hero selection flow.
        /// </summary>
        void Awake()
        {
            _heroCard = _heroCardPrefab.InstantiateInParent<Evtedor.Gui.Controllers.Elements.HeroCardElement>(_heroCardContainer);
            _heroCard.AddHeroClicked += OnChangeHeroClicked;
            _heroCard.ChangeHeroClicked += OnChangeHeroClicked;
        }

        public override void Dispose()
        {
            base.Dispose();

            _heroCard.AddHeroClicked -= OnChangeHeroClicked;
            _heroCard.ChangeHeroClicked -= OnChangeHeroClicked;
        }

        /// <summary>
        /// Closes this dialog and opens hero selection. The back callback reopens a dialog with
        /// HeroId as read when it fires. Choosing a hero closes the selector and reopens the dialog
        /// with the chosen id.
        /// </summary>
        void OnChangeHeroClicked()
        {
            Close();

            var dialog = _guiManager.TryGetOrCreate<ScreenHeroSelect>(DisplayMode.Hide);
            dialog.Init(new HeroActionData
            {
                Type = HeroActionType.Select,
                ShowChests = false,
                ShowAddHero = false,
                ShowHeroBoostConsumables = false,
                HeroFilter = HeroSelectFilter,
                HeroDisabler = HeroSelectDisabler,
                HeroComparison = HeroSelectComparer,
                HeroSelectText = Locale.TryGet("boost_hero_dialog_choose_hero")
            },
                () => _guiManager.Show<BoostHeroDialog>(DisplayMode.Normal).Init(HeroId)
            );

            dialog.OnHeroSelect += heroId =>
            {
                dialog.Close();
                _guiManager.Show<BoostHeroDialog>(DisplayMode.Normal).Init(heroId);
            };
        }

        /// <summary>
        /// Places heroes that cannot be boosted after those that can; non-hero entries count as
        /// boostable. Example: A can boost and B cannot, so disabledA is false, disabledB is true,
        /// and the result is -1, putting A first. Equal cases fall back to the selector's default
        /// order.
        /// </summary>
        private int HeroSelectComparer(ScreenHeroSelectEntry a, ScreenHeroSelectEntry b, Comparison<ScreenHeroSelectEntry> defaultComparer)
        {
            bool disabledA = false;
            bool disabledB = false;

            var heroA = a as ScreenHeroSelectEntry.Hero;
            var heroB = b as ScreenHeroSelectEntry.Hero;

            if (heroA != null)
            {
                disabledA = !_dataCenter.HeroesModel.Heroes[heroA.HeroId].CanBoost();
            }

            if (heroB != null)
            {
                disabledB = !_dataCenter.HeroesModel.Heroes[heroB.HeroId].CanBoost();
            }

            if (disabledA != disabledB)
            {
                return disabledA ? 1 : -1;
            }

            return defaultComparer(a, b);
        }

        /// <summary>
        /// Hides only the hero already loaded in this dialog; non-hero entries and every hero pass
        /// when no hero is loaded.
        /// </summary>
        private bool HeroSelectFilter(ScreenHeroSelectEntry entry)
        {
            return HeroId == null || !(entry is ScreenHeroSelectEntry.Hero) || ((ScreenHeroSelectEntry.Hero)entry).HeroId != HeroId;
        }

        /// <summary>
        /// Returns a localized reason for heroes at their level cap. A null return leaves the entry
        /// enabled.
        /// </summary>
        private string HeroSelectDisabler(ScreenHeroSelectEntry entry)
        {
            var hero = entry as ScreenHeroSelectEntry.Hero;
            if (hero != null)
            {
                ReturnType_getMaxHeroLevel maxLevelData;
                if (!_dataCenter.HeroesModel.Heroes[hero.HeroId].CanBoost(out maxLevelData))
                {
                    return GetMaxHeroLevelReason(maxLevelData);
                }
            }

            return null;
        }

        /// <summary>
        /// The rarity cap is checked before the mercenary center cap. The center level is shown
        /// one-based, so a stored value of 2 displays as 3. The literal string is returned when
        /// neither reason is set.
        /// </summary>
        public static string GetMaxHeroLevelReason(ReturnType_getMaxHeroLevel maxLevelData)
        {
            if (maxLevelData.reason.rarity != null)
                return Locale.TryGet("boost_hero_dialog_boost_max_level_reached_rarity");

            if (maxLevelData.reason.mercenaryCenter != null)
                return Locale.TryGet("boost_hero_dialog_boost_max_level_reached_merc_center", maxLevelData.reason.mercenaryCenter + 1);

            return "unknown max hero level reason";
        }

        public void SetHero(string heroId)
        {
            // Looks up the hero's data, definition and the boost table for its rarity; the table's
            // levels supply the experience thresholds.
            Hero hero = _logic.Data.self.heroes[heroId];
            HeroDef heroDef = _logic.Defs.heroes[heroId];
            HeroBoostDef heroBoostDef = _logic.Defs.heroBoost[heroDef.rarity];

            ReturnType_getMaxHeroLevel maxLevelData = _logic.Queries.GetMaxHeroLevel(heroId);

            // One threshold per level from 0 through the cap inclusive. Example: a cap of 4 gives
            // five entries, levels[0] to levels[4].
            int[] levelExps = new int[maxLevelData.level + 1];
            for (var i = 0; i < maxLevelData.level + 1; i++)
            {
                levelExps[i] = heroBoostDef.levels[i].requiredExp;
            }

            _expProgress.Init(levelExps);

            // Resets the preview start point so later animations begin from the hero's real level.
            _calculatedBoostLevel = hero.level;

            _heroCard.Init(_dataCenter, _logic, new Evtedor.Gui.Controllers.Elements.HeroCardElement.Data.Owned()
            {
                HeroId = heroId
            }, _guiManager, true);

            // At the cap, the card is disabled with the reason. A mercenary center cap replaces
            // the sacrifice list with an upgrade offer. A rarity cap still builds the list, but
            // InvalidHero greys out unselected entries.
            if (hero.level >= maxLevelData.level)
            {
                _heroCard.Disable(GetMaxHeroLevelReason(maxLevelData));

                if (maxLevelData.reason.mercenaryCenter != null)
                {
                    ShowNotAvailable("boost_hero_dialog_boost_max_level_reached_merc_center_not_available", GotoMercCenterUpgrade);
                }
                else
                {
                    InitSacrificeElements();
                }

                UpdateBoostResult(State.InvalidHero);
            }
            else
            {
                InitSacrificeElements();
                UpdateBoostResult(State.NoSelection);
            }

            // current hero level
            string levelValue = (hero.level + 1).ToString();
            _currentLevelText.text = Locale.TryGet("boost_hero_dialog_progress_level", levelValue);
        }

        /// <summary>
        /// On the primary map, opens the upgrade dialog for the first mercenary center immediately.
        /// Otherwise it returns home and opens the dialog from a SwitchComplete handler. The
        /// handler is declared as null first so the lambda can refer to itself and unsubscribe
        /// after running once.
        /// </summary>
        void GotoMercCenterUpgrade()
        {
            if (_dataCenter.MapModel.IsPrimaryOwnedMap())
            {
                _guiManager.Show<UpgradeDialog>(DisplayMode.Normal).Init(
                    _dataCenter.MapModel.GetMapItems<MercenaryCenterModel>().First());
            }
            else
            {
                Action<BattleVisualizer> onSwitchHomeComplete = null;
                onSwitchHomeComplete = _ =>
                {
                    GameStateManager.SwitchComplete -= onSwitchHomeComplete;
                    _guiManager.Show<UpgradeDialog>(DisplayMode.Normal).Init(
                        _dataCenter.MapModel.GetMapItems<MercenaryCenterModel>().First());
                };

                GameStateManager.SwitchComplete += onSwitchHomeComplete;
                GameStateManager.ReturnHome();
            }
        }

        public void Init(string heroId)
        {
            if (heroId != null)
            {
                SetHero(heroId);
            }
            else
            {
                // Empty state: the card shows the choose-hero hint and the list is built with no
                // hero excluded.
                _heroCard.Init(_dataCenter, _logic, null, _guiManager, true);
                _heroCard.ShowHint(Locale.TryGet("boost_hero_dialog_choose_hero"));

                InitSacrificeElements();
                UpdateBoostResult(State.NoHero);
            }
        }

        /// <summary>
        /// Rebuilds the list on each call. Old elements are detached before Destroy, which Unity
        /// defers to the end of the frame, so they leave the container's children at once. Entries
        /// are one per consumable unit plus every owned hero except the loaded one. Consumables
        /// sort before heroes; consumables are ordered by rarity, then ButtonId, and heroes by
        /// HeroItemsComparer. Example: a count of 2 for "x" yields "x-0" and "x-1", adjacent after
        /// the sort.
        /// </summary>
        void InitSacrificeElements()
        {
            if (_sacrificeElements == null)
            {
                _sacrificeElements = new List<Evtedor.Gui.Controllers.Elements.BoostHeroDialogSacrificeElement>();
            }
            else
            {
                foreach (var element in _sacrificeElements)
                {
                    element.transform.SetParent(null);
                    Destroy(element.gameObject);
                }

                _sacrificeElements.Clear();
            }

            var sacrificeEntries = new List<SacrificeEntry>();

            if (_logic.Data.self.heroBoostConsumables != null)
            {
                foreach (var pair in _logic.Data.self.heroBoostConsumables)
                {
                    var consumableId = pair.Key;
                    for (var i = 0; i < pair.Value; i++)
                    {
                        sacrificeEntries.Add(new SacrificeEntryConsmable
                        {
                            ButtonId = consumableId + "-" + i,
                            ConsumableId = consumableId,
                        });
                    }
                }
            }

            foreach (var hero in _logic.Data.self.heroes)
            {
                if (hero.Key != HeroId)
                {
                    sacrificeEntries.Add(new SacrificeEntryHero
                    {
                        ButtonId = "hero-" + hero.Key,
                        HeroId = hero.Key
                    });
                }
            }

            var heroComparer = new HeroItemsComparer(_dataCenter);
            sacrificeEntries.Sort((a, b) =>
            {
                var consumableA = a as SacrificeEntryConsmable;
                var consumableB = b as SacrificeEntryConsmable;

                if (consumableA != null)
                {
                    if (consumableB != null)
                    {
                        var compareRarities = RarityHelper.Compare(
                            _logic.Defs.heroBoostConsumables[consumableA.ConsumableId].rarity,
                            _logic.Defs.heroBoostConsumables[consumableB.ConsumableId].rarity);

                        if (compareRarities == 0)
                            return string.Compare(consumableA.ButtonId, consumableB.ButtonId);

                        return compareRarities;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    if (consumableB != null)
                        return 1;
                }

                var heroA = a as SacrificeEntryHero;
                var heroB = b as SacrificeEntryHero;

                if (heroA != null && heroB != null)
                {
                    return heroComparer.Compare(heroA.HeroId, heroB.HeroId);
                }

                return 0;
            });

            foreach (var entry in sacrificeEntries)
            {
                var element = _sacrificeHeroPrefab.InstantiateInParent<Evtedor.Gui.Controllers.Elements.BoostHeroDialogSacrificeElement>(_sacrificeContainer);
                _sacrificeElements.Add(element);
                element.Init(_dataCenter, OnSelectionChanged, entry);
            }

            // With no entries at all, the list is replaced by a prompt to the Premium market. On a
            // carrier, the player is first asked to go home, and the market opens after ReturnHome
            // completes.
            if (_sacrificeElements.Count > 0)
            {
                HideNotAvailable();
            }
            else
            {
                Action action;
                if (GameStateManager.GameState.IsCarrier)
                {
                    action = () =>
                    {
                        var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Normal);
                        dialog.InitYesNoDialog("goto_base_title", "goto_base_question", "goto_button", "cancel_button");
                        dialog.OnYesCallback += () =>
                        {
                            DisableAnimation();
                            Close();

                            GameStateManager.ReturnHome(() => _guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide).Init(MarketType.Premium));
                        };
                    };
                }
                else
                {
                    action = () => _guiManager.TryGetOrCreate<ScreenMarket>(DisplayMode.Hide).Init(MarketType.Premium);
                }

                ShowNotAvailable("boost_hero_dialog_no_consumables", action);
            }
        }

        void HideNotAvailable()
        {
            _sacrificeContainer.gameObject.SetActive(true);
            _notAvailableContainer.SetActive(false);
            _notAvailableGotoAction = null;
        }

        /// <summary>
        /// Only one of the sacrifice container and the not-available container is active at a time.
        /// </summary>
        void ShowNotAvailable(string label, Action action)
        {
            _sacrificeContainer.gameObject.SetActive(false);
            _notAvailableContainer.SetActive(true);
            _notAvailableLabel.text = Locale.TryGet(label);
            _notAvailableGotoAction = action;
        }

        /// <summary>
        /// Only unselected elements change: they are greyed and made non-interactable when
        /// disabled. Selected elements stay clickable so they can still be deselected.
        /// </summary>
        void SetUnselectedSacrificesState(bool enabled)
        {
            if (_sacrificeElements == null)
                return;

            foreach (var element in _sacrificeElements)
            {
                if (!element.Selected)
                {
                    if (enabled)
                        GuiEffect.Reset(element.gameObject);
                    else
                        GuiEffect.Desaturate(element.gameObject);

                    element.GetComponent<Button>().interactable = enabled;
                }
            }
        }

        /// <summary>
        /// InvalidHero and NoSelection clear the card's stat increase, show the hero's real level
        /// and experience, and show the disabled button. HasSelection queries the boost outcome and
        /// the price, and greys out unselected entries once the preview reaches the cap. NoHero
        /// hides the result panel and greys the list.
        /// </summary>
        void UpdateBoostResult(State state, bool animate = false)
        {
            bool show = true;
            bool showSacrifices = true;
            bool enableButton = true;

            switch (state)
            {
                case State.NoHero:
                    show = false;
                    showSacrifices = false;
                    break;

                case State.InvalidHero:
                    _heroCard.SetIncrease(0, 0);
                    showSacrifices = false;
                    enableButton = false;

                    SetLevelExp(null, animate);
                    break;

                case State.NoSelection:
                    _heroCard.SetIncrease(0, 0);
                    enableButton = false;

                    SetLevelExp(null, animate);
                    break;

                case State.HasSelection:
                    // These stored values are what Boost and DoBoost later act on.
                    _selectedSacrifices = GetSelectedSacrifices();

                    var boost = _logic.Queries.CalculateHeroBoost(HeroId, _selectedSacrifices.Key, _selectedSacrifices.Value);
                    _calculatedBoostGoldCost = boost.goldCost;

                    // The last argument flags insufficient gold. Example: 100 gold against a cost
                    // of 150 passes true.
                    _priceElement.Init(null, _calculatedBoostGoldCost, _dataCenter.PlayerModel.Resources["gold"] < _calculatedBoostGoldCost);

                    bool maxLevel = SetLevelExp(boost, animate);
                    showSacrifices = !maxLevel;
                    break;
            }

            _boostResult.SetActive(show);
            SetUnselectedSacrificesState(showSacrifices);
            _boostButton.SetActive(enableButton);
            _disabledButton.SetActive(!enableButton);
        }

        // return if level is max
        bool SetLevelExp(ReturnType_calculateHeroBoost boost, bool animated)
        {
            var hero = _logic.Data.self.heroes[HeroId];
            var heroDef = _logic.Defs.heroes[HeroId];

            var fusion = hero.fusionCounter.GetValueOrDefault(0);
            var newLevel = hero.level;
            var newExp = hero.exp;

            if (boost != null)
            {
                newLevel = boost.newLevel;
                newExp = boost.newExp;
                var stats = _logic.Queries.CalculateHeroStats(HeroId, boost.newLevel, fusion);
                _heroCard.SetIncrease(stats.health, heroDef.CalculateDPS(stats.damage));
            }

            var maxLevelData = _logic.Queries.GetMaxHeroLevel(HeroId);

            // Shows the next-level text only when the level differs from the real one, and swaps
            // the experience bar for the max-level label at the cap.
            Action<int> updateAnimatedLevel = animatedLevel =>
            {
                if (animatedLevel != hero.level)
                {
                    _nextLevelText.gameObject.SetActive(true);
                    _nextLevelText.text = (animatedLevel + 1).ToString();
                }
                else
                {
                    _nextLevelText.gameObject.SetActive(false);
                }

                bool maxLevel = animatedLevel >= maxLevelData.level;
                _maxLevelLabel.gameObject.SetActive(maxLevel);
                _expProgress.gameObject.SetActive(!maxLevel);
            };

            // When animated, the display starts at the previously previewed level and follows the
            // bar's level changes. Otherwise it jumps straight to the new level.
            if (animated)
            {
                updateAnimatedLevel(_calculatedBoostLevel);
                _expProgress.OnLevelChanged = idx => updateAnimatedLevel(idx);
            }
            else
            {
                _expProgress.OnLevelChanged = null;
                updateAnimatedLevel(newLevel);
            }

            // It's impossible to boost max level hero
            // bug appears only on healthy device (not on Transition)
            if (_calculatedBoostLevel >= maxLevelData.level && newLevel < _calculatedBoostLevel)
            {
                _expProgress.gameObject.SetActive(true);
                _maxLevelLabel.gameObject.SetActive(false);
            }

            _calculatedBoostLevel = newLevel;

            // A normal preview animates from the hero's real experience to the predicted value.
            // Right after a boost, the bar is animated in place at the new value and the flag is
            // cleared.
            if (!_boostApplied)
            {
                if (animated)
                {
                    _expProgress.SetValueAnimated(hero.exp, newExp);
                }
                else
                {
                    _expProgress.SetValue(newExp, newExp);
                }
            }
            else
            {
                _expProgress.SetValueAnimated(newExp, newExp);
                _boostApplied = false;
            }

            return newLevel >= maxLevelData.level;
        }

        /// <summary>
        /// Any selected element means HasSelection. Otherwise the state depends on whether a hero
        /// is loaded.
        /// </summary>
        void OnSelectionChanged(Evtedor.Gui.Controllers.Elements.BoostHeroDialogSacrificeElement element)
        {
            foreach (var sacrificeElement in _sacrificeElements)
            {
                if (sacrificeElement.Selected)
                {
                    UpdateBoostResult(State.HasSelection, true);
                    return;
                }
            }

            UpdateBoostResult(HeroId == null ? State.NoHero : State.NoSelection, true);
        }

        /// <summary>
        /// Consumable units are counted per id, and heroes are listed by id. Example: two selected
        /// "x" units give {"x": 2}.
        /// </summary>
        Pair<Dictionary<string, int>, string[]> GetSelectedSacrifices()
        {
            var consumables = new Dictionary<string, int>();
            var heroes = new List<string>();

            foreach (var element in _sacrificeElements)
            {
                if (element.Selected)
                {
                    SacrificeEntryConsmable consumable = element.Data as SacrificeEntryConsmable;
                    if (consumable != null)
                    {
                        int count = 0;
                        consumables.TryGetValue(consumable.ConsumableId, out count);
                        consumables[consumable.ConsumableId] = count + 1;
                    }

                    SacrificeEntryHero hero = element.Data as SacrificeEntryHero;
                    if (hero != null)
                    {
                        heroes.Add(hero.HeroId);
                    }
                }
            }

            return new Pair<Dictionary<string, int>, string[]>
            {
                Key = consumables,
                Value = heroes.ToArray()
            };
        }

        /// <summary>
        /// Sacrificing heroes requires confirmation; the message uses the target hero's name with
        /// the "_genitive" locale suffix. Without heroes, the boost runs at once.
        /// </summary>
        public void Boost()
        {
            if (_selectedSacrifices.Value.Length > 0)
            {
                // Warning dialog when boosting with heroes selected
                var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Normal);
                dialog.InitYesNoDialogWithArgs("boost_hero_dialog_title", "boost_hero_dialog_warning_heroes_selected", "ok_button", "cancel_button",
                    Locale.TryGet(_logic.Defs.heroes[HeroId].name + "_genitive")
                );
                dialog.OnYesCallback += DoBoost;
            }
            else
            {
                DoBoost();
            }
        }

        /// <summary>
        /// Only gold is required. ResourceSpendTool calls back with the enough flag, and its
        /// negation is passed as the command's last argument. _boostApplied is raised before
        /// SetHero, which rebuilds the list without sacrificed heroes and refreshes the bar without
        /// replaying the preview.
        /// </summary>
        void DoBoost()
        {
            var requiredResources = new PlayerResources();
            requiredResources.SetResource("gold", _calculatedBoostGoldCost);

            ResourceSpendTool.Process(requiredResources, _guiManager, _dataCenter.PlayerModel.GetResourcesCost,
                _dataCenter.PlayerModel.Resources,
                (bool enough, bool builders) =>
                {
                    _boostApplied = true;
                    var result = _logic.Commands.BoostHero(HeroId, _selectedSacrifices.Key, _selectedSacrifices.Value, !enough);

                    SetHero(HeroId);

                    var ev = MellanoStats.CreateEvent<HeroLevelupEvent>();
                    ev.HeroId = HeroId;
                    ev.Rarity = _logic.Defs.heroes[HeroId].rarity;
                    ev.FusionCount = _logic.Data.self.heroes[HeroId].fusionCounter.GetValueOrDefault(0);
                    // The event reports the one-based new level and the experience gained, newExp
                    // minus oldExp.
                    ev.Level = result.newLevel + 1;
                    ev.Exp = result.newExp - result.oldExp;
                    ev.FillHeroesData(_logic);
                    MellanoStats.SendEvent(ev);
                });
        }
    }
}
