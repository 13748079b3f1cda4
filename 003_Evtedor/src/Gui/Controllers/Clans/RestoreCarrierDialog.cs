/*
 * Dialog for restoring the clan carrier. It shows the gold creation cost, the gold the clan still
 * lacks, and a 3D carrier preview. Players donate gold through a digits-only input until nothing
 * is lacking; then the donate controls give way to a purchase button that asks the clan manager to
 * create the carrier. Each clan resource change recomputes what is lacking. When the clan map is
 * assigned, the dialog closes and moves to the carrier. As with the other preview dialogs, the
 * preview stays hidden until the dialog opens or loading finishes, and is deactivated while
 * another controller is on top.
 */
using System;
using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class RestoreCarrierDialog : GuiController
	{
		[SerializeField]
		private StretchedTitle _title;

		[SerializeField]
		private GameObject _previewRendererPrefab;
		
		[SerializeField]
		private Button _contributeButton;
		
		[SerializeField]
		private Button _purchaseButton;
		
		[SerializeField]
		private RectTransform _imageRect;

		[SerializeField]
		private GameObject _spinner;
		
		[SerializeField]
		private Vector3 _previewItemRotation;

		[SerializeField]
		private Text _price;

		[SerializeField]
		private Image _priceIcon;
		
		[SerializeField]
		private Text _remain;
		
		[SerializeField]
		private Image _remainIcon;

		[SerializeField]
		private CustomInputField _inputField;

		[SerializeField]
		private Text _contributeHint;

		[SerializeField]
		private Text _purchaseHint;
		
		[SerializeField]
		private SpritesMap _spritesMap;

		private PlayerResources _carrierPrice;
		private PreviewRenderer _previewRenderer;

		public void Init()
		{
			_guiManager.TopChanged += OnTopChanged;

			_title.SetText(Locale.TryGet("clan_restore_carrier_title"), true);

			_carrierPrice = PlayerResources.Create(_logic.Defs.clan.carrierCreationCost);
			// Only the gold entry of the creation cost is displayed, and only gold is donated
			// here.
			_price.text = Formatter.SplitNumber(_carrierPrice["gold"]);
			_remainIcon.sprite = _priceIcon.sprite = _spritesMap.GetSprite("gold");
			// Unsubscribed in UpdateRemain once nothing is lacking, and again in OnDestroy.
			_logic.Clan.resources.ItemChanged += OnResourceChanged;

			UpdateRemain();
			GuiEffect.Desaturate(_contributeButton.gameObject, false);

			// Prefab id of the first global map cell of type "carrier", or null if there is none.
			var template = _logic.Defs.globalMap.cells.Values.Where(cell => cell.type == "carrier").Select(cell => cell.prefabId).FirstOrDefault();
			_inputField.SetAllowedChars("[^0-9]");
			// Removing before adding keeps repeated Init calls from subscribing twice.
			_inputField.Changed -= OnContributionChanged;
			_inputField.Changed += OnContributionChanged;
			
			// Subscribed only while the clan has no map; assigning the map means the carrier
			// exists.
			if (_logic.Clan.map == null)
			{
				_logic.Clan.mapChanged += OnCarrierCreated;
			}

			if (!string.IsNullOrEmpty(template))
			{
				InitializePreview(template);
			}
			else
			{
				Debug.LogError("Carrier preview prefab is not defined");
			}
		}

		private void InitializePreview(string prefabId)
		{
			ClearPreviewRenderer();

			var rendererGameObject =
				Instantiate(_previewRendererPrefab) as GameObject;
			if (rendererGameObject == null)
			{
				return;
			}

			var worldCorners = new Vector3[4];
			_imageRect.GetWorldCorners(worldCorners);

			_spinner.SetActive(true);
			_previewRenderer = rendererGameObject.GetComponent<PreviewRenderer>();
			_previewRenderer.Show(false);
			_previewRenderer.SetPositionAndRotation(
				Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f),
				_previewItemRotation);
			
			_previewRenderer.LoadAndRender(prefabId,
				() =>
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

		private void ClearPreviewRenderer()
		{
			if (_previewRenderer != null && _previewRenderer.gameObject != null)
			{
				Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}

		public void OnContributeClicked()
		{
			int count = 0;
			int.TryParse(_inputField.Text, out count);

			// TryParse leaves 0 on invalid or empty text, so such input just refocuses the field.
			if (count <= 0)
			{
				_inputField.SetFocus();
				return;
			}

			var remain = GetRemainPrice();
			// Donations are capped at the gold still lacking; e.g. remain 300, typed 500 donates
			// 300.
			if (count > remain)
			{
				count = remain;
			}
			_inputField.Text = "0";

			var donate = new System.Collections.Generic.Dictionary<string, int> { { "gold", count } };
			// The first callback donates, passing the negated enough flag through and UpdateRemain
			// as callback; the second closes this dialog.
			ResourceSpendTool.Process(PlayerResources.Create(donate), _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources,
				(enough, builders) =>
				{
					_dataCenter.ClanManager.DonateResources(donate, !enough, false, UpdateRemain);
				}, () =>
				{
					_guiManager.TryGet<RestoreCarrierDialog>(d => d.Close());
				});
		}

		private void OnContributionChanged(string value)
		{
			int count = 0;
			int.TryParse(value, out count);

			// Zero, negative or unparsable input resets to "0" and greys the button; otherwise the
			// value is clamped, e.g. remain 300, "450" becomes "300".
			if (count <= 0)
			{
				_inputField.Text = "0";
				GuiEffect.Desaturate(_contributeButton.gameObject, false);
			}
			else
			{
				var remain = GetRemainPrice();
				_inputField.Text = count <= remain ? count.ToString() : remain.ToString();
				GuiEffect.Reset(_contributeButton.gameObject);
			}
		}

		public void OnBuyCarrierClicked()
		{
			var clanResources = PlayerResources.Create(_logic.Clan.resources);
			// Checks all clan resources against the full creation cost, not only gold.
			if (!clanResources.IsEnough(_carrierPrice))
			{
				_guiManager.ShowAlert(Locale.TryGet("create_carrier_not_enough_resources"));
			}
			else
			{
				// Disabled to block repeated requests; only UpdateRemain re-enables it.
				_purchaseButton.interactable = false;
				_dataCenter.ClanManager.CreateCarrier();
			}
		}

		public override void Close()
		{
			ClearPreviewRenderer();
			base.Close();
		}

		private int GetRemainPrice()
		{
			// Subtracts clan resources from the price and floors the gold part at 0; e.g. price
			// 1000, clan 400 gives 600, and clan 1200 gives 0.
			return Math.Max(0, (_carrierPrice - PlayerResources.Create(_logic.Clan == null ? null : _logic.Clan.resources))["gold"]);
		}

		private void UpdateRemain()
		{
			var remain = GetRemainPrice();
			_remain.text = Formatter.SplitNumber(remain);
			// Once nothing is lacking, the dialog switches to purchase mode and stops listening
			// for resource changes.
			if (remain <= 0)
			{
				_inputField.gameObject.SetActive(false);
				_contributeButton.gameObject.SetActive(false);
				_purchaseButton.gameObject.SetActive(true);
				_purchaseButton.interactable = true;
				_contributeHint.gameObject.SetActive(false);
				_purchaseHint.gameObject.SetActive(true);
				_logic.Clan.resources.ItemChanged -= OnResourceChanged;
			}
		}

		private void OnResourceChanged(string res, int? value) {
			UpdateRemain();
		}

		private void OnTopChanged(GuiControllerBase controller)
		{
			if (_previewRenderer != null && GameStateManager.GameState != null)
			{
				_previewRenderer.gameObject.SetActive(controller == this);
			} 
		}
		
		private void OnCarrierCreated(lanvetor.evtedor.gameData.MapData map)
		{
			// Handles only the first map assignment, then closes and shows an alert after moving
			// to the carrier.
			_logic.Clan.mapChanged -= OnCarrierCreated;
			Close();
			GameStateManager.GoToOurCarrier((() => { _guiManager.ShowAlert(Locale.TryGet("clan_carrier_built")); }));
		}

		private void OnDestroy()
		{
			// Clan can be null here, so its subscriptions are removed only when it exists.
			if (_logic.Clan != null)
			{
				_logic.Clan.mapChanged -= OnCarrierCreated;
				_logic.Clan.resources.ItemChanged -= OnResourceChanged;
			}

			_guiManager.TopChanged -= OnTopChanged;
			ClearPreviewRenderer();
		}
	}
}
