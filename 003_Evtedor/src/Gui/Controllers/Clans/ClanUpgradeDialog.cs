/*
 * A dialog that previews a map item's next level and lets the clan upgrade it. Init fills in the
 * title, details, restriction labels, price and duration, then loads a 3D preview. Which parts are
 * visible depends on four flags: whether the item is upgradable, and whether clan level,
 * headquarters level or the player's clan role blocks the upgrade. OnUpgradeClicked validates the
 * cost against clan resources, then either upgrades or explains what is missing, and closes the
 * dialog in both cases. The preview is shown only while this dialog is on top, and it is destroyed
 * on close or destroy.
 */
namespace Evtedor.Gui.Controllers.Clans
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Common;
	using Elements;
	using Elements.Tooltips;
	using Elravan.Gui;
	using Models;
	using Elravan.Locale;
	using lanvetor.evtedor.defData;
	using Evtedor.Gui.Controllers.Elements;
	using Evtedor.Gui.Data;
	using Tools;
	using Utils;
	using UnityEngine;
	using UnityEngine.UI;

	public class ClanUpgradeDialog : GuiController
	{
		[SerializeField] private StretchedTitle _title;
		[SerializeField] private GameObject _priceItemPrefab;
		[SerializeField] private GridLayoutGroup _priceContainer;

		[SerializeField] private NewItemTooltip _newItemTooltip;
		[SerializeField] private RectTransform _newItemsContainer;
		[SerializeField] private RectTransform _newItemsBack;
		[SerializeField] private Text _newItemsHeader;
		[SerializeField] private GameObject _newItemPrefab;

		[SerializeField] private GameObject _detailsItemPrefab;
		[SerializeField] private RectTransform _detailsContainer;
		[SerializeField] private GameObject _previewRendererPrefab;
		[SerializeField] private Vector3 _previewItemRotation;
		[SerializeField] private RectTransform _imageRect;
		[SerializeField] private GameObject _spinner;
		[SerializeField] private Text _upgradeDuration;

		[SerializeField] private Button _upgradeButton;
		[SerializeField] private RectTransform _layout;
		[SerializeField] private Text _restrictionsLabel;
		[SerializeField] private Text _restrictionLevel;
		[SerializeField] private GameObject _restrictionLevelObject;
		[SerializeField] private Text _description;
		[SerializeField] private GameObject _roleDescObject;

		[SerializeField] private SpritesMap _spritesMap;

		private IMapItemModel _model;
		private PreviewRenderer _previewRenderer;

		public void Init(IMapItemModel model)
		{
			_model = model;
			_guiManager.TopChanged += OnTopChanged;

			// The level index is zero-based and the next level is Level + 1, so the title shows it
			// one-based: with Level 0 the title reads level 2.
			_title.SetText(string.Format(Locale.TryGet("upgrade_to"), _model.Level + 2));

			InitializeDetails(_model.GetDetailsInfo(true));

			RestrictionsDef restriction = null;

			if (_model.MapItemLevelDef.upgrade != null)
			{
				restriction = _model.MapItemLevelDef.upgrade.restriction;
			}
			var isUpgradable = _model.IsUpgradable;

			// This defaults to restricted when there is no clan or the player is not a member,
			// which keeps the upgrade button hidden.
			var isRestrictedWithRole = true;
			lanvetor.evtedor.clanData.ClanMember selfClanMember = null;
			if (_logic.Clan != null && _logic.Clan.members.TryGetValue(_logic.Data.self.userId, out selfClanMember))
			{
				isRestrictedWithRole = !Evtedor.Clan.ClanMemberRole.Create(selfClanMember).CanEditCarrierItems();
			}


			var isRestrictedWithClanLevel = _model.IsUpgrageRestrictedWithClanLevel();
			var isRestrictedWithHeadquartesLevel = _model.IsUpgrageRestrictedWithHeadquartesLevel();

			// The description is shown only for a non-upgradable item with no level restriction;
			// HandleRestrictions may switch it on again for a clan-level restriction.
			_description.gameObject.SetActive(!isUpgradable && !isRestrictedWithHeadquartesLevel && !isRestrictedWithClanLevel);
			_priceContainer.gameObject.SetActive(isUpgradable  && !isRestrictedWithClanLevel && !isRestrictedWithHeadquartesLevel);

			HandleRestrictions(isUpgradable, isRestrictedWithClanLevel, isRestrictedWithHeadquartesLevel, isRestrictedWithRole, restriction);

			// Price and duration are filled in under exactly the conditions that make the price
			// container visible.
			if (isUpgradable && !isRestrictedWithClanLevel && !isRestrictedWithHeadquartesLevel)
			{
				SetupPrice();
				_upgradeDuration.text = Converter.MsToFormatedString(_model.MapItemLevelDef.upgrade.duration);
			}

			// An upgradable item previews the next level's prefab for its "idle" state; otherwise
			// it previews the current prefab.
			var prefabId = !isUpgradable ? model.GetPrefabId() : model.MapItemDef.levels[model.Level + 1].states["idle"].prefabId;

			InitializePreview(prefabId);
		}

		private void HandleRestrictions(bool isUpgradable, bool isRestrictedWithClanLevel, bool isRestrictedWithHeadquartersLevel, bool isRestrictedWithRole, RestrictionsDef restriction)
		{
			// For example, an upgradable item blocked by clan level shows the layout, the level
			// number and the label, and hides the button.
			_layout.gameObject.SetActive(isUpgradable && (isRestrictedWithHeadquartersLevel || isRestrictedWithClanLevel));
			_restrictionLevelObject.gameObject.SetActive(isUpgradable && isRestrictedWithClanLevel);
			_restrictionsLabel.gameObject.SetActive(isUpgradable && (isRestrictedWithClanLevel || isRestrictedWithHeadquartersLevel));
			_upgradeButton.gameObject.SetActive(isUpgradable && !isRestrictedWithHeadquartersLevel && !isRestrictedWithClanLevel && !isRestrictedWithRole);
			var isHeadquartersUpgradable = _dataCenter.MapModel.HeadquartersModel.IsUpgradable;

			if (isRestrictedWithHeadquartersLevel && !isHeadquartersUpgradable)
			{
				Debug.LogError("Upgrade restriction contains headquarters level more than total number of headquarters levels");
			}
			// The clan-level branch below runs after this one, so when both restrictions hold, the
			// clan-level text replaces this label.
			if (isRestrictedWithHeadquartersLevel)
			{
				_restrictionsLabel.text = Locale.TryGet("need_to_upgrade_clanheadquarters", restriction.headquarterLevel.Value + 1);
			}

			_roleDescObject.SetActive(isRestrictedWithRole && !isRestrictedWithHeadquartersLevel && !isRestrictedWithClanLevel);

			if (isRestrictedWithClanLevel)
			{
				_restrictionsLabel.text = Locale.TryGet("need_player_level", string.Empty);
				// The stored clan level is displayed one higher, so a stored 4 is shown as 5.
				_restrictionLevel.text = (restriction.clanLevel.Value + 1).ToString();
				_description.gameObject.SetActive(true);
				_description.text = Locale.TryGet("need_player_level_hint");
			}
		}

		private void SetupPrice()
		{
			var cost = GetUpgradeCost();
			var clanResources = ClanResources.Create(_logic.Clan.resources);
			var data = cost.GetDataSorted();

			// Three or more resources give the grid a constraint count of 2; fewer give 1.
			_priceContainer.constraintCount = data.Count >= 3 ? 2 : 1;

			foreach (var resource in data)
			{
				var priceElem = _priceItemPrefab.gameObject.InstantiateInParent<PriceElement>(_priceContainer.transform, false);
				// The last argument marks a resource the clan does not have enough of.
				priceElem.Init(_spritesMap.GetSprite(resource.Key), resource.Value, !clanResources.IsEnough(resource.Key, resource.Value));
			}
		}

		private ClanResources GetUpgradeCost()
		{
			// When there is no upgrade definition, null is passed to Create.
			return ClanResources.Create(_model.MapItemLevelDef.upgrade == null ? null : (_model.MapItemLevelDef.upgrade.cost));
		}

		private void InitializeDetails(List<ItemDetailsEntry> details)
		{
			var entries = new List<ItemDetailsEntry>();

			var margin = 3f;
			var counter = 0;
			var hasNewItems = false;

			// The new-items strip is built only for the headquarters model.
			if (_model is Models.Carrier.ClanHeadquartersModel)
			{
				var next = _dataCenter.MapModel.GetNextLevelItems(new List<MarketType> { MarketType.ClanDefense, MarketType.ClanEconomy, MarketType.ClanSupport });
				hasNewItems = next != null && next.Count > 0;

				ClearItemsContainer(_newItemsContainer);

				if (hasNewItems)
				{
					// When there are new items, only the first detail entry is kept, to make room
					// for the strip.
					entries.Add(details[0]);

					_newItemsHeader.text = Locale.TryGet("new_items_after_upgrade");

					var rt = _detailsContainer.transform as RectTransform;
					// This raises the bottom of the details container above the new-items strip
					// and its header.
					rt.offsetMin = new Vector2(rt.offsetMin.x, _newItemsBack.offsetMax.y + _newItemsHeader.preferredHeight);

					margin = 0f;
					var spacing = -2f;
					var width = 0f;

					foreach (var item in next)
					{
						var o = Instantiate(_newItemPrefab) as GameObject;

						if (item != null)
						{
							var itemTr = o.transform as RectTransform;

							itemTr.SetParent(_newItemsContainer, false);
							itemTr.localScale = Vector3.one;
							itemTr.localRotation = Quaternion.identity;

							var itemSize = itemTr.sizeDelta;

							var x = itemSize.x;
							var y = itemSize.y;

							// Items are laid out left to right, vertically centred, each step
							// being the width plus spacing; with width 100 they start at 0, 98 and
							// 196, so neighbours overlap by 2.
							itemTr.offsetMin = new Vector2(counter * (x + spacing), -y / 2);
							itemTr.offsetMax = itemTr.offsetMin + new Vector2(x, y);

							// After the loop, width is the right edge of the last placed item,
							// which sizes the container at the end.
							width = itemTr.offsetMax.x;
							counter++;
						}

						var element = o.GetComponent<UpgradeNewElement>();
						element.Init(item.Number, item.IconId, item.IsNew);

						// Copying these into locals gives each click handler its own item's name
						// and description.
						var newItemName = item.Name;
						var newItemDesc = item.Description;
						element.Click += () =>
						{
							_newItemTooltip.transform.position = element.transform.position;
							_newItemTooltip.Init(newItemName, newItemDesc);
							_newItemTooltip.SetPosition(element.transform.position);
						};
					}

					_newItemsContainer.sizeDelta = new Vector2(width, _newItemsContainer.rect.height);
				}
			}

			_newItemsBack.gameObject.SetActive(hasNewItems);

			if (!hasNewItems)
			{
				entries.AddRange(details);
			}

			if (_model.MapItemLevelDef.upgrade != null && _model.MapItemLevelDef.upgrade.exp > 0)
			{
				entries.Add(new ItemDetailsEntry(Locale.TryGet("experience"), "experience", null,
					Locale.TryGet("tooltip_experience"), Formatter.SplitNumber(_model.MapItemLevelDef.upgrade.exp)));
			}

			// The counter is reset here so it now indexes the detail rows instead of the new
			// items.
			counter = 0;

			ClearItemsContainer(_detailsContainer);

			foreach (var entry in entries)
			{
				var o = CreateAndAllocateItem(_detailsItemPrefab, _detailsContainer, entries.Count, counter++, margin);
				var element = o.GetComponent<InfoDetailsElement>();

				element.Init(entry, _spritesMap);
			}
		}

		/// <summary>
		/// Stacks items top-down and centres each one horizontally. The vertical offset is (y +
		/// margin) * ((size - 2) / 2 - counter); with size 4, height 20 and margin 3, counters 0 to
		/// 3 give 23, 0, -23 and -46.
		/// </summary>
		private GameObject CreateAndAllocateItem(GameObject prefab, RectTransform container, int size, int counter, float margin = 0)
		{
			var o = Instantiate(prefab) as GameObject;

			if (o != null)
			{
				var tr = o.transform as RectTransform;

				tr.SetParent(container, false);
				tr.localScale = Vector3.one;
				tr.localRotation = Quaternion.identity;

				var x = tr.sizeDelta.x;
				var y = tr.sizeDelta.y;

				tr.offsetMin = new Vector2(-x / 2, (y + margin) * ((size - 2) / 2f - counter));
				tr.offsetMax = tr.offsetMin + new Vector2(x, y);
			}

			return o;
		}

		private void ClearItemsContainer(RectTransform container)
		{
			if (container != null)
			{
				// Children are walked from the last index down to the first.
				for (var i = container.childCount - 1; i >= 0; i--)
				{
					Destroy(container.GetChild(i).gameObject);
				}
			}
		}

		private void InitializePreview(string prefabId)
		{
			ClearPreviewRenderer();
			var o = Instantiate(_previewRendererPrefab) as GameObject;

			if (o == null)
			{
				return;
			}

			// The renderer is centred on the image rect by interpolating halfway between
			// corners[0] and corners[2], which are its bottom-left and top-right world corners.
			var corners = new Vector3[4];
			_imageRect.GetWorldCorners(corners);

			_spinner.SetActive(true);

			_previewRenderer = o.GetComponent<PreviewRenderer>();
			// The preview stays hidden until the dialog is open. The load callback shows it only
			// if the dialog is already open, and OnOpened covers a load that finished earlier. The
			// spinner remains visible while IsLoaded is false.
			_previewRenderer.Show(false);
			_previewRenderer.SetPositionAndRotation(Vector3.Lerp(corners[0], corners[2], 0.5f), _previewItemRotation);
			_previewRenderer.LoadAndRender(prefabId, () =>
			{
				if (_isDialogOpened)
				{
					ShowPreview();
				}
            });
		}

		protected override void OnOpened()
		{
			ShowPreview();
		}

		private void ShowPreview()
		{
			if (_previewRenderer != null)
			{
				_previewRenderer.Show(true);
				_spinner.SetActive(!_previewRenderer.IsLoaded);
			}
		}

		public override void Close()
		{
			ClearPreviewRenderer();
			base.Close();
		}

		public void OnUpgradeClicked()
		{
			var cost = GetUpgradeCost();
			var tool = new ResourceSpendTool(cost, _guiManager, ClanResources.Create(_logic.Clan.resources), null);

			if (tool.Validate(true, _dataCenter.MapModel))
			{
				_model.Upgrade(false, false);
			}
			else
			{
				var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
				var title = string.Empty;
				var message = string.Empty;
				var buttonText = "goto_button";
				Action buttonAction = null;

				// Enough resources means the failure came from builders. The code looks for the
				// first item that is building or upgrading so the button can move the camera to
				// it. During a clan war, a damaged item whose startPercent is 0 switches the
				// message and button and clears the target.
				if (tool.ResourcesEnough)
				{
					title = "builders_required_dialog_label";
					message = "clan_builders_not_enough";

					int? itemId = null;

					var mapItems = _dataCenter.MapModel.GetMapItems();

					foreach (var mapItem in mapItems)
					{
						if (mapItem.State.stateId == "building" || mapItem.State.stateId == "upgrade")
						{
							itemId = mapItem.ItemId;

							if (_logic.Clan.war != null && (mapItem.DamageState != null && mapItem.DamageState.startPercent == 0))
							{
								message = "clan_war_upgrade_unavailable_destroyed";
								buttonText = "close_button";
								itemId = null;
							}
								
							break;
						}
					}

					// With no target item, the button action returns without doing anything.
					buttonAction = () =>
					{
						if (!itemId.HasValue)
						{
							return;
						}

						var item = _dataCenter.MapModel.GetMapItem(itemId.Value);
						var coord = new Vector3(item.Coords.x, 0, item.Coords.y);

						CameraManager.Instance.MoveCameraAnimated(coord);
						_dataCenter.MapView.GetMapItemView(item.ItemId).SetSelected();
					};
				}
				else
				{
					// Both branches lack resources; the message also reports missing builders when
					// none are free.
					if (tool.HasFreeBuilders)
					{
						title = "not_enough_resources_title";
						message = "clan_resources_not_enough";
					}
					else
					{
						title = "not_enough_resources_title";
						message = "clan_res_and_builders_not_enough";
					}

					buttonAction = () =>
					{
						_guiManager.Show<ClanDonateWindow>(DisplayMode.Modal, true).Init();
					};
				}

				dialog.InitOkDialog(title, message, buttonText);
				dialog.OnOkCallback += buttonAction;
			}

			// Every branch reaches this line, so the dialog closes whether the upgrade started or
			// not.
			_guiManager.Close(this);
		}

		private void OnDestroy()
		{
			_guiManager.TopChanged -= OnTopChanged;
			ClearPreviewRenderer();
		}

		/// <summary>
		/// The preview object is active only while this dialog is the top controller, so it
		/// disappears when another window covers it.
		/// </summary>
		private void OnTopChanged(GuiControllerBase controller)
		{
			if (_previewRenderer != null && GameStateManager.GameState != null)
			{
				_previewRenderer.gameObject.SetActive(controller == this);
			}
		}

		private void ClearPreviewRenderer()
		{
			// Clearing the reference makes the repeated calls from InitializePreview, Close and
			// OnDestroy harmless.
			if (_previewRenderer != null && _previewRenderer.gameObject != null)
			{
				Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}
	}
}
