/*
 * Drives a dialog for upgrading one research item. Init fills the title, level,
 * restriction-dependent buttons, gold price, details list and a 3D preview from an
 * InfoDialogEntry, and subscribes to the GUI manager's TopChanged event, which OnDestroy removes.
 * Upgrade clicks go through confirmation dialogs and ResourceSpendTool, then call the entry's
 * StartUpgrade callback and the back path. The instantiated preview renderer belongs to this
 * dialog: it is shown when the dialog opens or when loading ends while open, hidden while another
 * controller is on top, and destroyed on Close or OnDestroy.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data;
using Evtedor.Common;
using Evtedor.Utils;
using Elravan.Gui;
using Evtedor.Models;
using Evtedor.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ResearchItemUpgradeDialog : GuiController
	{
		[SerializeField]
		private Vector3 _previewItemRotation;

		[SerializeField]
		private StretchedTitle _title;

		[SerializeField]
		private Text _levelLabel;
		[SerializeField]
		private GameObject _levelObject;

		[SerializeField]
		private Button _instantUpgradeButton;
		[SerializeField]
		private Text _instantUpgradePrice;
		[SerializeField]
		private Text _instantUpgradeLabel;

		[SerializeField]
		private Button _upgradeButton;
		[SerializeField]
		private Text _upgradeLabel;
		[SerializeField]
		private Text _upgradeDuration;
		[SerializeField]
		private Image _upgradeDurationIcon;

		[SerializeField]
		private Image _leftBackground;
		[SerializeField]
		private PriceElement _goldPrice;
		
		[SerializeField]
		private VerticalLayoutGroup _detailsContainer;
		[SerializeField]
		private GameObject _detailsItemPrefab;

		[SerializeField]
		private GameObject _previewRendererPrefab;
		[SerializeField]
		private RectTransform _imageRect;
		
		[SerializeField]
		private GameObject _spinner;

		[SerializeField]
		private SpritesMap _spritesMap;

		/// <summary>
		/// Stays null until InitializePreview succeeds and is reset by DestroyPreviewRenderer, so
		/// every user checks it for null first.
		/// </summary>
		private PreviewRenderer _previewRenderer;
		private string _name;
		private int _duration;
		private Dictionary<string, int> _upgradeCost;
		/// <summary>
		/// Receives whether the upgrade is instant and whether resources fell short.
		/// </summary>
		private Action<bool, bool> _startUpgradeCallback;
		private Action _prevDialogCallback;

		public void Init(InfoDialogEntry entry, Action callback)
		{
			_guiManager.TopChanged += OnTopChanged;

			_prevDialogCallback = callback;

			_name = entry.Name;

			_startUpgradeCallback = entry.StartUpgrade;
			
			var level = entry.Level;

			_title.SetText(Locale.TryGet(_name), true);

			// The entry's level is shown one higher, e.g. level 2 is displayed as 3.
			_levelLabel.text = Locale.TryGet("formated_level", (level + 1)).ToUpperInvariant();
			
			RestrictionFlags flags;
			
			_dataCenter.RestrictionManager.IsRestrictionSatisfied(entry.UpgradeRestriction, out flags);

			// Any one of the three restriction bits counts as restricted, which hides every
			// upgrade control and shows the level object instead.
			bool levelRestricted = (RestrictionFlags.LEVEL_LIMIT & flags) > 0;
			bool topLevel = (RestrictionFlags.PREDECESSOR_LIMIT & flags) > 0;


			bool research = (RestrictionFlags.RESEARCH_LIMIT & flags) > 0;

			bool restricted = topLevel || levelRestricted || research;
			
			_levelObject.SetActive(restricted);

			_upgradeCost = entry.UpgradeCost;
			_duration = entry.UpgradeDuration;

			_instantUpgradeButton.gameObject.SetActive(!restricted);
			// The instant price is computed even when its button is hidden.
			var price = GetInstantUpgradeCost();
			_instantUpgradePrice.text = Formatter.SplitNumber(price.GetResource("real"));
			_instantUpgradeLabel.text = Locale.TryGet("instant_upgrade_button");

			_leftBackground.gameObject.SetActive(!restricted);
			_upgradeButton.gameObject.SetActive(!restricted);
			_upgradeDuration.text = Converter.MsToFormatedString(_duration, false, false);
			_upgradeDuration.gameObject.SetActive(_duration > 0);
			_upgradeDurationIcon.gameObject.SetActive(_duration > 0);
			_upgradeLabel.text = Locale.TryGet("upgrade_button");
			// With a positive duration the label moves up 15 units to leave room for the duration
			// text; otherwise it stays centred.
			_upgradeLabel.rectTransform.localPosition = _duration <= 0 ? Vector3.zero : Vector3.up * 15f;

			if (!restricted)
			{
				SetupPrice();
			}

			InitializeDetails(entry.GetDetails(true, false));
			InitializePreview(entry);
		}

		private PlayerResources GetInstantUpgradeCost()
		{
			// A copy, so adding "time" leaves _upgradeCost untouched; Add throws if the cost
			// already has a "time" key.
			var costs = new Dictionary<string, int>(_upgradeCost);
			costs.Add("time", _duration);
			return PlayerResources.Create(_logic.Queries.GetResourcesCost(costs));
		}

		private void SetupPrice()
		{
			var price = PlayerResources.Create(_upgradeCost);

			// The last argument is true when the player cannot afford the price.
			_goldPrice.Init(_spritesMap.GetSprite("gold"), price.GetResource("gold"), !_dataCenter.PlayerModel.IsResourcesEnough(price));
		}
		
		private void InitializeDetails(List<ItemDetailsEntry> entries)
		{
			float prefHeight = 0;

			foreach (var entry in entries)
			{
				var detailsObj = Instantiate(_detailsItemPrefab) as GameObject;
				detailsObj.transform.SetParent(_detailsContainer.transform, false);
				prefHeight += (detailsObj.transform as RectTransform).sizeDelta.y;

				var element = detailsObj.GetComponent<InfoDetailsElement>();
				element.Init(entry, _spritesMap);
			}

			// Only when the rows' summed height is below the container's height does the
			// difference become negative spacing, e.g. rows 200 and container 300 give spacing
			// -100.
			var space = prefHeight - ((RectTransform)_detailsContainer.transform).sizeDelta.y;
			if (space < 0)
			{
				_detailsContainer.spacing = space;
			}
		}

		private void InitializePreview(InfoDialogEntry entry)
		{
			var obj = Instantiate(_previewRendererPrefab) as GameObject;
			if (obj == null)
			{
				return;
			}

			Vector3[] v = new Vector3[4];
			// Unity fills the corners bottom-left, top-left, top-right, bottom-right, so halfway
			// from v[0] to v[2] is the rect's centre.
			_imageRect.GetWorldCorners(v);

			_spinner.SetActive(true);

			_previewRenderer = obj.GetComponent<PreviewRenderer>();
			// Hidden until ShowPreview runs after the dialog opens.
			_previewRenderer.Show(false);
			_previewRenderer.SetPositionAndRotation(Vector3.Lerp(v[0], v[2], 0.5f), _previewItemRotation);
			if (entry.Rotatable)
			{
				_previewRenderer.SetInputArea(_imageRect, 0.004f);
			}

			_previewRenderer.LoadAndRender(entry.PrefabId, () =>
			{
				// Loading can end after the dialog has closed, and then nothing is shown.
				if (!_isDialogOpened)
				{
					return;
				}

				ShowPreview();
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
				// The spinner stays visible while the model is still loading.
				_spinner.SetActive(!_previewRenderer.IsLoaded);
			}
		}

		public void OnBackClicked()
		{
			if (_prevDialogCallback != null)
				_prevDialogCallback();
			Close();
		}

		public void OnCloseClicked()
		{
			Close();
		}
		
		public void OnInstantUpgradeClicked()
		{
			var price = GetInstantUpgradeCost();
			var priceReal = price.GetResource("real");
			var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);

			dialog.InitOkDialogWithArgs("instant_upgrade_label",
				"instant_upgrade_dialog_question",
				priceReal.ToString(), Locale.TryGet(_name), priceReal);
			dialog.InitCostCheck(price);

			dialog.OnOkCallback += () => OnUpgradeClicked(true);
			// Lacking premium currency closes this dialog as well.
			dialog.OnNotEnougthRealCallback += Close;
		}

		public void OnUpgradeClicked(bool instantly)
		{
			// A positive duration means the research centre is already busy, so a non-instant
			// upgrade must first pay to speed up the current one.
			var duration = _dataCenter.ResearchModel.GetUpgradeItemDuration();
			// Held in a local so the lambdas below keep it even if OnDestroy clears the field
			// first.
			var startUpgradeCallback = _startUpgradeCallback;
			var upgradeCost = PlayerResources.Create(_upgradeCost);

			if (duration > 0 && !instantly)
			{
				var researchCenter = _dataCenter.MapModel.AcademyModel;
				// Remaining time is the centre's end time minus now, cast to int.
				var costs = _logic.Queries.GetSpeedUpCost((int)(researchCenter.State.endTime - _logic.TimeProvider.GetTime()), duration);
				var upgradeCostGold = PlayerResources.Create(costs);

				string title = "research_in_progress_label";
				string content = "research_in_progress_question";

				PlayerResources lackOfResources;
				if (!_dataCenter.PlayerModel.IsResourcesEnough(upgradeCost, out lackOfResources))
				{
					// Missing resources are swapped for their converted cost, e.g. a gold cost of
					// 100 with 60 held lacks 40; if those 40 convert to 5 real, the cost becomes
					// 60 gold plus 5 real.
					upgradeCost += PlayerResources.Create(_logic.Queries.GetResourcesCost(lackOfResources.GetData())) - lackOfResources;
					upgradeCostGold += upgradeCost;
					content = "research_in_progress_and_res_required_question";
				}

				var diff = upgradeCostGold.GetResource("real");
				var dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal, true);

				dialog.InitOkDialogWithArgs(title, content,
					diff.ToString(),
					diff);
				dialog.InitCostCheck(upgradeCostGold);

				dialog.OnOkCallback += () =>
				{
					_dataCenter.ResearchModel.TrySpeedUpUpgrade();
					Upgrade(instantly, startUpgradeCallback, upgradeCost);
				};
			}
			else
			{
				Upgrade(instantly, startUpgradeCallback, upgradeCost);
			}
		}

		private void Upgrade(bool instantly, Action<bool, bool> startUpgradeCallback, PlayerResources upgradeCost)
		{
			// An instant upgrade pays the resources plus the time converted to currency.
			var cost = instantly ? GetInstantUpgradeCost() : upgradeCost;

			ResourceSpendTool.Process(cost, _guiManager, _dataCenter.PlayerModel.GetResourcesCost, _dataCenter.PlayerModel.Resources, (enough, hasFreeBuilders) =>
			{
				if (startUpgradeCallback != null)
					startUpgradeCallback(instantly, !enough);
				OnBackClicked();
			}, null);
		}

		public override void Close()
		{
			// The preview is a separate scene object and must be destroyed explicitly before the
			// base close.
			DestroyPreviewRenderer();
			base.Close();
		}

		void OnTopChanged(GuiControllerBase controller)
		{
			// Shows the preview only while this dialog is on top, so the 3D model does not appear
			// over other dialogs.
			if (_previewRenderer != null && GameStateManager.GameState != null)
				_previewRenderer.gameObject.SetActive(controller == this);
		}

		void OnDestroy()
		{
			DestroyPreviewRenderer();
			// Unsubscribes the handler that Init added.
			_guiManager.TopChanged -= OnTopChanged;

			_startUpgradeCallback = null;
			_prevDialogCallback = null;
		}

		void DestroyPreviewRenderer()
		{
			if (_previewRenderer != null && _previewRenderer.gameObject != null)
			{
				Destroy(_previewRenderer.gameObject);
				// Cleared so Close and OnDestroy can both call this without destroying the object
				// twice.
				_previewRenderer = null;
			}
		}
	}
}
