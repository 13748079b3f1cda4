/*
 * Shows a dialog with a 3D preview of the unit deployed at the first clan carrier location, labels
 * for scout helicopters and the extra attacks each war stage adds, and how many attacks the
 * current player has left in the current war stage. Init fills the texts and starts loading the
 * preview. The preview loads asynchronously and is kept hidden until ShowPreview runs, either from
 * OnOpened or from the load callback if the dialog is already open. While another controller is on
 * top, the preview object is deactivated, and it is destroyed on close or destroy.
 */
using System.Linq;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor.Battle.Visualization;
using Evtedor.Common;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Utils.GuiEffect;
using Evtedor.Views;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    public class HelicoptersDialog : GuiController
	{
		[SerializeField]
		private StretchedTitle _title;

		[SerializeField]
		private GameObject _previewRendererPrefab;

		[SerializeField]
		private RectTransform _imageRect;

		[SerializeField]
		private GameObject _spinner;
		
		[SerializeField]
		private Vector3 _previewItemRotation;

		[SerializeField]
		private Text _availableValue;

		[SerializeField]
		private Text _scoutLabel;
		
		[SerializeField]
		private Text _firstPeriodLabel;
		
		[SerializeField]
		private Text _secondPeriodLabel;
		

		[SerializeField]
		private Text _scoutCount;

		[SerializeField]
		private Text _firstPeriodCount;
		
		[SerializeField]
		private Text _secondPeriodCount;

		private PreviewRenderer _previewRenderer;

		public void Init(HelicoptersModel model)
		{
			// Unsubscribed in OnDestroy, so the manager never calls back into a destroyed dialog.
			_guiManager.TopChanged += OnTopChanged;
			// First throws if carrierLocations is empty, so at least one carrier location must be
			// defined.
			var carrierId = _logic.Defs.clan.carrierLocations.First();
			// The lookup goes from the location to its deployType, then to that deploy definition,
			// whose defaultType is the prefab id to preview.
			InitializePreview(_logic.Defs.deploy[_logic.Defs.locations[carrierId].deployType].defaultType);

			_title.SetText(Locale.TryGet("helicopters_title"), true);

			_scoutLabel.text = Locale.TryGet("scout") + ":";
			_firstPeriodLabel.text = Locale.TryGet("firstPeriod") + ":";
			_secondPeriodLabel.text = Locale.TryGet("secondPeriod") + ":";

			_scoutCount.text = Locale.TryGet("scout_helicopters");
			_firstPeriodCount.text = "+" + _logic.Defs.clan.war.stages["firstPeriod"].attacks;
			_secondPeriodCount.text = "+" + _logic.Defs.clan.war.stages["secondPeriod"].attacks;

			// count stays 0 if there is no clan, no war, no members table, the player is not a
			// member, or the member has no attacksLeft.
			var count = 0;
			lanvetor.evtedor.clanData.ClanWarMember member = null;
			if (_logic.Clan != null && _logic.Clan.war != null && _logic.Clan.war.members != null
			    && _logic.Clan.war.members.TryGetValue(_logic.Data.self.userId, out member)
			    && member.attacksLeft != null)
			{
				// attacksLeft is indexed by the current war stage, so only that stage's remaining
				// attacks are shown.
				count = member.attacksLeft[_logic.Clan.war.stage];
			}

			_availableValue.text = count.ToString();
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

			// GetWorldCorners fills bottom-left, top-left, top-right, bottom-right, so lerping
			// corners 0 and 2 at 0.5 gives the rect's centre.
			var worldCorners = new Vector3[4];
			_imageRect.GetWorldCorners(worldCorners);

			_spinner.SetActive(true);
			_previewRenderer = rendererGameObject.GetComponent<PreviewRenderer>();
			_previewRenderer.Show(false);
			_previewRenderer.SetPositionAndRotation(
				Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f),
				_previewItemRotation);
			
			// Loading finishes asynchronously; if the dialog is not open yet, OnOpened shows the
			// preview instead.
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

				var animator = _previewRenderer.PreviewGameObject.GetComponentInChildren<AnimatorBase>();
				if (animator != null && animator.HasAnimation(AnimationType.Idle))
				{
					animator.PlayAnimation(AnimationType.Idle, null, false);
				}
				
				var flagRenderer = _previewRenderer.PreviewGameObject.GetComponentInChildren<FlagRenderer>();
				if (flagRenderer != null)
				{
					string icon = null;
					if (!string.IsNullOrEmpty(_logic.Data.self.player.flagId))
						icon = _logic.Defs.flags[_logic.Data.self.player.flagId].icon;
					// Falls back to "IconAOH" when the player has no flagId.
					icon = icon ?? "IconAOH";
					Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(icon).GetAsset(flagRenderer.SetFlagImg);
				}

				// The spinner stays visible until the renderer reports it has loaded.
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

		public void OnCloseClicked()
		{
			DestroyPreviewRenderer();
			_guiManager.Close(this);
		}

		private void DestroyPreviewRenderer()
		{
			if (_previewRenderer != null && _previewRenderer.gameObject != null)
			{
				Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}
		
		/// <summary>
		/// The renderer is instantiated outside the dialog, so it is shown only while this dialog
		/// is topmost.
		/// </summary>
		private void OnTopChanged(GuiControllerBase controller)
		{
			if (_previewRenderer != null && GameStateManager.GameState != null)
			{
				_previewRenderer.gameObject.SetActive(controller == this);
			}
		}
		
		private void OnDestroy()
		{
			_guiManager.TopChanged -= OnTopChanged;
			DestroyPreviewRenderer();
		}
	}
}
