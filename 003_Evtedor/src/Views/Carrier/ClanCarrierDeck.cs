/*
 * Handles one clickable deck of the clan carrier. SetStatus stores its status and interactivity
 * and sets its collider, material and mesh visibility. OnPointerClick acts only on non-drag clicks
 * when the deck is interactable. A deck that is next to open shows a headquarters-level alert or
 * opens the clan support market, and a locked deck shows a warning. Init must run before a click
 * reaches those branches.
 */
using System.Linq;
using Elravan.EventSystems;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Evtedor.Views.Carrier
{
	public class ClanCarrierDeck : EventProvider
	{
		public enum Status
		{
			Opened,
			NextToOpen,
			Locked
		}
	
		private GuiManager _guiManager;
		private DataCenter _dataCenter;

		private Status _status;
		private bool _interactable;
		[SerializeField]
		private GameObject _mesh;
		[SerializeField]
		private BoxCollider _boxCollider;
		[SerializeField]
		private Material _defaultMaterial;
		[SerializeField]
		private Material _selectedMaterial;
		
		public void Init(GuiManager guiManager, DataCenter dataCenter)
		{
			_guiManager = guiManager;
			_dataCenter = dataCenter;
		}

		public override void OnPointerClick(BaseEventData eventData)
		{
			// The base handler runs before the checks, so it sees every click, including ignored
			// ones.
			base.OnPointerClick(eventData);
			
			if (!_interactable)
			{
				return;
			}
			
			if (((PointerEventData)eventData).dragging)
			{
				return;
			}

			if (_status == Status.NextToOpen)
			{
				var cleaner = _dataCenter.MapModel.GetMapItems<CarrierCleanerModel>().FirstOrDefault();
				if(cleaner != null && cleaner.IsUpgrageRestrictedWithHeadquartesLevel())
				{
					// The required level is shown as one more than the restriction, so a
					// restriction of 4 shows 5. A null restriction stays null.
					int? restrickHqLevel = cleaner.MapItemLevelDef.upgrade.restriction.headquarterLevel + 1;
					_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("carrier_locked_by_hq_warning", restrickHqLevel));
				}
				else  _guiManager.Show<ScreenMarket>(DisplayMode.Hide, true).Init(MarketType.ClanSupport, isForceMode: true, saveSelectionOnClose: true);
			}
			else if (_status == Status.Locked)
			{
				_guiManager.ShowAlert(Elravan.Locale.Locale.TryGet("carrier_locked_deck_warring"));
			}
		}

		public void SetStatus(Status status, bool visible, bool canBlink, bool interactable)
		{
			_status = status;
			_interactable = interactable;
			
			// Disabling the collider keeps non-interactable decks from receiving pointer events at
			// all.
			_boxCollider.enabled = interactable;
			// The material is reset on every call, so the highlight appears only for a
			// next-to-open deck that may blink.
			_mesh.renderer.material = _defaultMaterial;
			if (_status == Status.NextToOpen)
			{
				if (canBlink)
				{
					_mesh.renderer.material = _selectedMaterial;
				}
			}
			
			// Only the mesh is hidden. The collider follows the interactable flag instead.
			_mesh.SetActive(visible);
		}
	}
}
