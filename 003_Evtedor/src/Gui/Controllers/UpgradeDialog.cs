/*
 * Builds the dialog for a map item's next upgrade level. It shows the title and level, restriction
 * messages, regular and instant upgrade buttons, a price column, a details column, headquarters
 * new-item icons and a 3D preview of the item. Init must run first: it reads the model's
 * restriction flags once and passes them to HandleRestrictions, SetupPrice, InitializeDetails and
 * InitializePreview, and each of these clears and rebuilds its own container. The preview renderer
 * and flag sprite handle are shared state that ClearPreviewRenderer releases. Upgrade clicks pass
 * through a resource spend check, then either close the dialog or re-run Init.
 */
using System;
using System.Collections.Generic;
using Evtedor.Common;
using Evtedor.Tools;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Views;
using Elravan.Gui;
using Elravan.Resources;

namespace Evtedor.Gui.Controllers
{
    public class UpgradeDialog : GuiController
    {
        [SerializeField] private StretchedTitle _title;
        [SerializeField] private Text _levelLabel;
        [SerializeField] private GameObject _levelObject;
        [SerializeField] private Button _instantUpgradeButton;
        [SerializeField] private Text _instantUpgradePrice;
        [SerializeField] private Text _instantUpgradeLabel;
        [SerializeField] private Button _gotoHeadquartersButton;
        [SerializeField] private Text _gotoHeadquartersButtonLabel;
        [SerializeField] private RectTransform _layout;
        [SerializeField] private Text _restrictionsLabel;
        [SerializeField] private Text _restrictionLevel;
        [SerializeField] private GameObject _restrictionLevelObject;
        [SerializeField] private Text _description;
        [SerializeField] private Button _upgradeButton;
        [SerializeField] private Text _upgradeLabel;
        [SerializeField] private Text _upgradeDuration;
        [SerializeField] private Image _upgradeDurationIcon;
        [SerializeField] private Image _leftBackground;
        [SerializeField] private RectTransform _detailsContainer;
        [SerializeField] private RectTransform _priceContainer;
        [SerializeField] private NewItemTooltip _newItemTooltip;
        [SerializeField] private RectTransform _newItemsContainer;
        [SerializeField] private RectTransform _newItemsBack;
        [SerializeField] private Text _newItemsHeader;
        [SerializeField] private GameObject _priceItemPrefab;
        [SerializeField] private GameObject _detailsItemPrefab;
        [SerializeField] private GameObject _newItemPrefab;
        [SerializeField] private GameObject _previewRendererPrefab;
        [SerializeField] private Vector3 _previewItemRotation;
        [SerializeField] private RectTransform _imageRect;
        [SerializeField] private GameObject _spinner;
        [SerializeField] private SpritesMap _spritesMap;

        /// <summary>
        /// Set by Init and read by every click handler. Dispose clears it, so the handlers depend
        /// on Init having run.
        /// </summary>
        private IMapItemModel _model;
        /// <summary>
        /// At most one preview is live: ClearPreviewRenderer destroys the old one before
        /// InitializePreview creates another.
        /// </summary>
        private PreviewRenderer _previewRenderer;
        /// <summary>
        /// Kept so the flag sprite handle can be disposed together with the preview.
        /// </summary>
        private IResource<Sprite> _flagResource;

        public void Init(IMapItemModel model)
        {
            // Subscribed on each Init call and removed in OnDestroy. OnTopChanged uses it to hide
            // the preview while another controller is on top.
            _guiManager.TopChanged += OnTopChanged;
            _model = model;

            // Level indexes the zero-based levels list, so Level + 1 is shown as the current level
            // and Level + 2 as the target. For example, Level 3 shows level 4 and a title
            // upgrading to 5.
            _title.SetText(string.Format(Locale.TryGet("upgrade_to"), model.Level + 2));
            _levelLabel.text = String.Format(Locale.TryGet("formated_level").ToUpperInvariant(), model.Level + 1);

            MapItemLevelDef currentLevel = model.MapItemLevelDef;
            RestrictionsDef restriction = null;
            int upgradeDuration = 0;
            // upgrade is null when no further level is defined. In that case restriction stays
            // null and the duration stays 0.
            if (currentLevel.upgrade != null)
            {
                restriction = currentLevel.upgrade.restriction;
                upgradeDuration = currentLevel.upgrade.duration;
            }

            bool isRestrictedWithPlayerLevel = _model.IsUpgrageRestrictedWithPlayerLevel();
            bool isRestrictedWithClanLevel = _model.IsUpgrageRestrictedWithClanLevel();
            bool isRestrictedWithHeadquartersLevel = _model.IsUpgrageRestrictedWithHeadquartesLevel();
            bool isRestricted = isRestrictedWithHeadquartersLevel || isRestrictedWithPlayerLevel || isRestrictedWithClanLevel;
            // There is no point in item cost if an item is maxed out or headquarters are maxed out
            bool isUpgradable = model.IsUpgradable;
            // Some items (barracks, warehouse, etc) should not show upgrade button and upgrade price
            bool isUpgradePriceAndButtonHidden = model is BuildersBaseModel;

            // The level text shows only when the upgrade controls are not shown, that is, when the
            // item cannot be upgraded or is restricted.
            _levelObject.SetActive(!isUpgradable || isRestricted);
            // HandleRestrictions runs later and may turn the description back on with the
            // player-level hint.
            _description.gameObject.SetActive((!isUpgradable || isUpgradePriceAndButtonHidden) && !isRestricted);
            _description.text = Locale.TryGet(model.MapItemDef.desc);

            _instantUpgradeButton.gameObject.SetActive(isUpgradable && !isRestricted);
            // The instant price shows only the "real" resource amount of the instant cost.
            _instantUpgradePrice.text = Formatter.SplitNumber(model.GetInstantUpgradeCost().GetResource("real"));
            _instantUpgradeLabel.text = Locale.TryGet("instant_upgrade_button");
            _leftBackground.gameObject.SetActive(isUpgradable && !isRestricted);
            _upgradeButton.gameObject.SetActive(isUpgradable && !isRestricted && !isUpgradePriceAndButtonHidden);

            // The duration is in milliseconds. At 0 the duration text and icon are hidden.
            _upgradeDuration.text = Converter.MsToFormatedString(upgradeDuration, false, false);
            _upgradeDuration.gameObject.SetActive(upgradeDuration > 0);
            _upgradeDurationIcon.gameObject.SetActive(upgradeDuration > 0);
            _upgradeLabel.text = Locale.TryGet("upgrade_button");
            // With a duration, the label is raised 15 units so the duration text fits beneath it.
            // Without one, it stays centered.
            _upgradeLabel.rectTransform.localPosition = upgradeDuration <= 0 ? Vector3.zero : Vector3.up * 15;

            // This runs after the description is set up so its player-level hint can replace that
            // text.
            HandleRestrictions(isUpgradable, isRestrictedWithPlayerLevel, isRestrictedWithClanLevel, isRestrictedWithHeadquartersLevel, restriction);

            // Use this only if _restrictionsLabel is always visible
            if (isRestrictedWithPlayerLevel
                || isRestrictedWithClanLevel
                || !_dataCenter.MapModel.HeadquartersModel.IsUpgradable
                || isUpgradePriceAndButtonHidden)
            {
                // Sets the left offset to the right offset scaled by the parent's x scale and
                // keeps the bottom offset. For example, offsetMax.x -20 with scale 0.5 gives
                // offsetMin.x -10.
                _layout.offsetMin = new Vector2(_layout.offsetMax.x * _layout.parent.localScale.x, _layout.offsetMin.y);
            }

            // Cleared even when no price is drawn, so a repeated Init leaves no old price items
            // behind.
            ClearItemsContainer(_priceContainer);
            if (isUpgradable && !isRestricted && !isUpgradePriceAndButtonHidden)
            {
                SetupPrice();
            }


            InitializeDetails(model.GetDetailsInfo(isUpgradable));

            // An upgradable item previews the idle prefab of the next level, at index Level + 1.
            // Otherwise it previews its current prefab.
            string prefabId = !isUpgradable ? model.GetPrefabId() : model.MapItemDef.levels[model.Level + 1].states["idle"].prefabId;
            InitializePreview(prefabId);
        }

        /// <summary>
        /// Headquarters text is written first and then overwritten when a player or clan
        /// restriction also applies. Both player and clan restrictions show restriction.playerLevel
        /// + 1 as the level number. The go-to button shows only when headquarters is the sole kind
        /// of restriction and the headquarters can still be upgraded.
        /// </summary>
        private void HandleRestrictions(bool isUpgradable, bool isRestrictedWithPlayerLevel, bool isRestrictedWithClanLevel, bool isRestrictedWithHeadquartersLevel, RestrictionsDef restriction)
        {
            _restrictionsLabel.gameObject.SetActive(isUpgradable && (isRestrictedWithPlayerLevel || isRestrictedWithHeadquartersLevel || isRestrictedWithClanLevel));
            _restrictionLevelObject.gameObject.gameObject.SetActive(isUpgradable && (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel));
            bool canUpgradeHeadquartersMore = _dataCenter.MapModel.HeadquartersModel.IsUpgradable;
            // The dialog still shows the restriction label here, but without the go-to button.
            if (isRestrictedWithHeadquartersLevel && !canUpgradeHeadquartersMore)
            {
                Debug.LogError("Upgrade restriction contains headquarters level more than total number of headquarters levels");
            }
            _gotoHeadquartersButton.gameObject.SetActive(isUpgradable && canUpgradeHeadquartersMore != false && isRestrictedWithHeadquartersLevel != false && !(isRestrictedWithPlayerLevel || isRestrictedWithClanLevel));

            _gotoHeadquartersButtonLabel.text = Locale.TryGet("goto_button");

            if (isRestrictedWithHeadquartersLevel)
            {
                // headquarterLevel is zero-based, so 4 is shown as 5.
                _restrictionsLabel.text = Locale.TryGet("need_to_upgrade_headquarters", restriction.headquarterLevel.Value + 1);
            }
            if (isRestrictedWithPlayerLevel || isRestrictedWithClanLevel)
            {
                _restrictionsLabel.text = Locale.TryGet("need_player_level", string.Empty);
                _restrictionLevel.text = (restriction.playerLevel.Value + 1).ToString();
                _description.gameObject.SetActive(true);
                _description.text = Locale.TryGet("need_player_level_hint");
            }
        }

        /// <summary>
        /// GetUpgradeCost also fills playerResourcesNeeded with the resources the player lacks.
        /// Each cost entry, in sorted order, becomes one vertically stacked PriceElement, and the
        /// last argument marks entries found in the lacking set.
        /// </summary>
        private void SetupPrice()
        {
            PlayerResources playerResources;
            PlayerResources playerResourcesNeeded;
            var upgradeCost = _model.GetUpgradeCost(out playerResources, out playerResourcesNeeded);
            int index = 0;
            foreach (KeyValuePair<string, int> resource in upgradeCost.GetDataSorted())
            {
                var itemGameObject = CreateAndAllocateItem(_priceItemPrefab, _priceContainer, upgradeCost.Count(), index++);
                var priceElement = itemGameObject.GetComponent<PriceElement>();
                priceElement.Init(_spritesMap.GetSprite(resource.Key), resource.Value, playerResourcesNeeded != null && playerResourcesNeeded.GetData().ContainsKey(resource.Key));
            }
        }

        /// <summary>
        /// width is passed to CreateAndAllocateItem as the vertical gap: 3 by default and 0 when
        /// the new-items row is shown. For a headquarters with new items, only the first details
        /// entry is kept, and the icon row takes the place of the rest. An experience entry is
        /// appended when the upgrade grants experience.
        /// </summary>
        private void InitializeDetails(List<ItemDetailsEntry> details)
        {
            var resultDetails = new List<ItemDetailsEntry>();

            float width = 3;

            int index = 0;
            bool containsNewItem = false;
            if (_model is HeadquartersModel)
            {
                var nextItems = _dataCenter.MapModel.GetNextLevelItems(new List<MarketType>() { MarketType.Defense, MarketType.Economy, MarketType.Support });
                containsNewItem = nextItems != null && nextItems.Count > 0;

                ClearItemsContainer(_newItemsContainer);
                if (containsNewItem)
                {
                    resultDetails.Add(details[0]);
                    // Nice look of adding additional items. Place it below UPGRADE text and move details down on the height of this items
                    _newItemsHeader.text = Locale.TryGet("new_items_after_upgrade");
                    var detailsRectTransform = _detailsContainer.transform as RectTransform;
                    // Sets the details' bottom edge to the top of the new-items panel plus the
                    // header's preferred height, so the details sit above that block.
                    detailsRectTransform.offsetMin = new Vector2(detailsRectTransform.offsetMin.x, _newItemsBack.offsetMax.y + _newItemsHeader.preferredHeight);

                    width = 0;
                    var margin = -2;
                    float lastX = 0;
                    // Create new items
                    foreach (var item in nextItems)
                    {
                        // Null entries are skipped, so nothing is instantiated for them and the Init
                        // just below always reads a non-null item.
                        if (item == null)
                            continue;
                        var go = Instantiate(_newItemPrefab) as GameObject;
                        if (item != null)
                        {
                            var rectTransform = go.transform as RectTransform;
                            rectTransform.SetParent(_newItemsContainer, false);
                            rectTransform.localScale = Vector3.one;
                            rectTransform.localRotation = Quaternion.identity;
                            var itemWidth = rectTransform.sizeDelta.x;
                            var itemHeight = rectTransform.sizeDelta.y;
                            // Item n starts at n * (itemWidth - 2) and is centered vertically. For
                            // example, a width of 60 gives x positions 0, 58 and 116.
                            rectTransform.offsetMin = new Vector2(index * (itemWidth + margin), -itemHeight / 2);
                            rectTransform.offsetMax = rectTransform.offsetMin + new Vector2(itemWidth, itemHeight);
                            // Ends at the right edge of the last placed icon and is used to size
                            // the container to fit the row.
                            lastX = rectTransform.offsetMax.x;

                            ++index;
                        }

                        var element = go.GetComponent<UpgradeNewElement>();
                        element.Init(item.Number, item.IconId, item.IsNew);
                        // Copied into locals so each click handler shows its own item's text.
                        var newItemName = item.Name;
                        var newItemDesc = item.Description;
                        element.Click += () =>
                        {
                            // Moves the tooltip onto the clicked icon before filling it.
                            _newItemTooltip.transform.position = element.transform.position;
                            _newItemTooltip.Init(newItemName, newItemDesc);
                            _newItemTooltip.SetPosition(element.transform.position);
                        };
                    }
                    _newItemsContainer.sizeDelta = new Vector2(lastX, _newItemsContainer.rect.height);
                }
            }
            // For models other than the headquarters, containsNewItem stays false, so the panel is
            // always hidden.
            _newItemsBack.gameObject.SetActive(containsNewItem);

            if (!containsNewItem)
            {
                resultDetails.AddRange(details);
            }

            // Experience is added after the new-items branch, so it appears in both layouts.
            if (_model.MapItemLevelDef.upgrade != null && _model.MapItemLevelDef.upgrade.exp > 0)
            {
                 resultDetails.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null,
                    Locale.TryGet("tooltip_experience"),
                     Formatter.SplitNumber((long)_model.MapItemLevelDef.upgrade.exp)));
            }

            // Reset because the new-item loop advanced index.
            index = 0;
            ClearItemsContainer(_detailsContainer);

            // Create new details
            foreach (ItemDetailsEntry item in resultDetails)
            {
                var itemGameObject = CreateAndAllocateItem(_detailsItemPrefab, _detailsContainer, resultDetails.Count, index++, width);
                var detailsElement = itemGameObject.GetComponent<InfoDetailsElement>();
                detailsElement.Init(item, _spritesMap);
            }
        }

        /// <summary>
        /// A null container is ignored. Unity's Destroy takes effect at the end of the frame, so
        /// childCount stays stable during the loop.
        /// </summary>
        private void ClearItemsContainer(RectTransform container)
        {
            if (container != null)
            {
                // Delete existing items
                for (int i = container.childCount - 1; i >= 0; i--)
                {
                    Destroy(container.GetChild(i).gameObject);
                }
            }
        }

        /// <summary>
        /// Centers the item horizontally and stacks items downward, with counter 0 at the top. The
        /// bottom y is (itemHeight + margin) * ((size - 2) / 2 - counter). For example, with size
        /// 3, height 40 and margin 3, the step is 43 and the offsets are 21.5, -21.5 and -64.5. If
        /// instantiation yields null, null is returned.
        /// </summary>
        private GameObject CreateAndAllocateItem(GameObject prefab, RectTransform container, int size, int counter, float margin = 0)
        {
            var go = Instantiate(prefab) as GameObject;
            if (go != null)
            {
                var rectTransform = go.transform as RectTransform;
                rectTransform.SetParent(container, false);
                rectTransform.localScale = Vector3.one;
                rectTransform.localRotation = Quaternion.identity;
                var itemWidth = rectTransform.sizeDelta.x;
                var itemHeight = rectTransform.sizeDelta.y;
                rectTransform.offsetMin = new Vector2(-itemWidth / 2, (itemHeight + margin) * (((size - 2) / 2f) - counter));
                rectTransform.offsetMax = rectTransform.offsetMin + new Vector2(itemWidth, itemHeight);
            }

            return go;
        }

        /// <summary>
        /// The renderer starts hidden with the spinner on. The load callback shows it only if the
        /// dialog is already open, and OnOpened covers the case where loading finishes first.
        /// </summary>
        private void InitializePreview(string prefabId)
        {
            ClearPreviewRenderer();

            var tmpObj = Instantiate(_previewRendererPrefab) as GameObject;
            if (tmpObj == null)
                return;
            var corners = new Vector3[4];
            _imageRect.GetWorldCorners(corners);

            _spinner.SetActive(true);

            _previewRenderer = tmpObj.GetComponent<PreviewRenderer>();
            _previewRenderer.Show(false);
            // GetWorldCorners gives bottom-left first and top-right third, so their midpoint is
            // the center of the image area.
            _previewRenderer.SetPositionAndRotation(Vector3.Lerp(corners[0], corners[2], 0.5f), _previewItemRotation);
            _previewRenderer.LoadAndRender(prefabId, () =>
            {
                if (_isDialogOpened)
                {
                    ShowPreview();
                }
            });
        }

        /// <summary>
        /// Releases the preview before asking the manager to close.
        /// </summary>
        public void OnCloseClicked()
        {
            ClearPreviewRenderer();
            _guiManager.Close(this);
        }

        protected override void OnOpened()
        {
            ShowPreview();
        }

        /// <summary>
        /// If the preview carries a FlagRenderer, this loads the map's flag icon, or a fixed
        /// fallback id when no flag def exists. The sprite callback checks that the flag still
        /// exists, because the asset can arrive after the preview is destroyed.
        /// </summary>
        private void ShowPreview()
        {
            if (_previewRenderer != null)
            {
                if (_previewRenderer.PreviewGameObject != null)
                {
                    var flag = _previewRenderer.PreviewGameObject.GetComponent<FlagRenderer>();
                    if (flag != null)
                    {
                        var flagDef = _dataCenter.MapModel.FlagDef;
                        _flagResource = ResourceStorage.Instance.Get<Sprite>(flagDef == null ? "IconAOH" : flagDef.icon);
                        if (_flagResource != null)
                        {
                            _flagResource.GetAsset(sprite =>
                            {
                                if (flag != null && flag.gameObject != null)
                                {
                                    flag.SetFlagImg(sprite);
                                }
                            });
                        }
                    }
                }
                _previewRenderer.Show(true);
                // The spinner stays on until the renderer reports the model loaded.
                _spinner.SetActive(!_previewRenderer.IsLoaded);
            }
        }

        /// <summary>
        /// The modal shows the real-currency cost. OK performs an instant upgrade paid in real
        /// currency, and not having enough real currency closes this dialog.
        /// </summary>
        public void OnUpgradeInstantlyClicked()
        {
            var price = _model.GetInstantUpgradeCost();
            var realCost = price.GetResource("real");

            var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);
            dialog.InitOkDialogWithArgs("instant_upgrade_label", "instant_upgrade_dialog_question", realCost.ToString(),
                Locale.TryGet(_model.MapItemDef.name), realCost);
            dialog.InitCostCheck(price);
            dialog.OnOkCallback += () => Upgrade(price, true, true);
            dialog.OnNotEnougthRealCallback += Close;
        }

        /// <summary>
        /// Uses the GetUpgradeCost overload without the out parameters.
        /// </summary>
        public void OnUpgradeClicked()
        {
            Upgrade(_model.GetUpgradeCost(), false, false);
        }

        /// <summary>
        /// The cases are tried in order. A passing Validate upgrades at once. Otherwise an instant
        /// upgrade with enough resources goes ahead, and there !tool.ResourcesEnough || spendReal
        /// reduces to spendReal. Otherwise carrier state upgrades without real currency, and any
        /// other state hands off to the tool's dialog, whose OK forces real spending when resources
        /// fall short.
        /// </summary>
        private void Upgrade(PlayerResources price, bool instantly, bool spendReal)
        {
            // Copied so the dialog callback still has the model if _model is later cleared, as
            // Dispose does.
            var model = _model;
            var tool = new ResourceSpendTool(price, _guiManager, _dataCenter.PlayerModel.Resources,
                    _dataCenter.PlayerModel.GetResourcesCost);
            if (tool.Validate(true, _dataCenter.MapModel))
            {
                model.Upgrade(instantly, spendReal);
            }
            else if (instantly && tool.ResourcesEnough)
            {
                model.Upgrade(instantly, !tool.ResourcesEnough || spendReal);
            }
            else
            {
                if (GameStateManager.GameState.IsCarrier)
                {
                    model.Upgrade(instantly, false);
                }
                else
                {
                    SimpleDialog dialog = tool.InitDialog();
                    if (dialog != null)
                        dialog.OnOkCallback += () => model.Upgrade(instantly, !tool.ResourcesEnough || spendReal);
                }
            }

            // A regular upgrade always closes the dialog. An instant upgrade re-runs Init for the
            // next level while the item can still be upgraded.
            if (!instantly || !model.IsUpgradable)
                _guiManager.Close(this);
            else
                Init(model);
        }

        /// <summary>
        /// A headquarters already in its "upgrade" state gets a speed-up dialog and this dialog
        /// closes. Otherwise the same dialog is re-initialized to show the headquarters upgrade.
        /// </summary>
        public void OnGotoHeadquartersClicked()
        {
            var model = _dataCenter.MapModel.HeadquartersModel;
            var state = model.State;
            if (state.stateId == "upgrade")
            {
                SpeedupDialog.Show(_guiManager, new StringsEntry("speed_up_dialog_label", "upgrade_speed_up_dialog_question", model.MapItemDef.name), model.TickingStateInfo.GetSpeedUpCost(), model.SpeedUp, null);
                _guiManager.Close(this);
            }
            else
            {
                Init(_dataCenter.MapModel.HeadquartersModel);
            }
        }

        public override void Dispose()
        {
            _model = null;
            base.Dispose();
        }

        /// <summary>
        /// Removes the handler added in Init and releases any preview that is still alive.
        /// </summary>
        void OnDestroy()
        {
            _guiManager.TopChanged -= OnTopChanged;
            ClearPreviewRenderer();
        }

        /// <summary>
        /// Shows the preview only while this dialog is the top controller.
        /// </summary>
        private void OnTopChanged(GuiControllerBase controller)
        {
            if (_previewRenderer != null && GameStateManager.GameState != null)
            {
                _previewRenderer.gameObject.SetActive(controller == this);
            }
        }

        /// <summary>
        /// Each field is nulled after release, so repeated calls from close, destroy and
        /// AnimateClose do nothing more.
        /// </summary>
        private void ClearPreviewRenderer()
        {
            if (_flagResource != null)
            {
                _flagResource.Dispose();
                _flagResource = null;
            }

            if (_previewRenderer != null && _previewRenderer.gameObject != null)
            {
                Destroy(_previewRenderer.gameObject);
                _previewRenderer = null;
            }
        }

        /// <summary>
        /// The preview is released before the close animation runs.
        /// </summary>
        public override void AnimateClose(Action done)
        {
            ClearPreviewRenderer();
            base.AnimateClose(done);
        }
    }
}
