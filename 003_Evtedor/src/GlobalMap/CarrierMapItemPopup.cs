/*
 * Popup for the carrier cell: it shows the item name and an optional description, and enables only
 * the buttons whose type has a callback. The three click handlers map their button to a type and
 * run the callback stored by Init, if there is one.
 */
using System.Collections.Generic;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Views.Behaviours;
using UnityEngine;
 
 

namespace Evtedor.GlobalMap
{
	public class CarrierMapItemPopup : GlobalItemPopupBase
	{ 

		[SerializeField]
		private UnityEngine.UI.Text _title;
		[SerializeField]
		private UnityEngine.UI.Text _description;

		public void Init( GlobalMapItem item, string description, Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> callbacks )
		{
			_title.text = item.Name;
			if( !string.IsNullOrEmpty(description) )
				_description.text = description;
			
			// A null or empty description hides the text object, so no text from an earlier Init
			// stays visible.
			_description.gameObject.SetActive( !string.IsNullOrEmpty(description) );
 
		
			_callbacks = callbacks;

			foreach( var entry in _buttons )
			{
				bool isActive = _callbacks.ContainsKey( entry.ButtonType );
				entry.Button.gameObject.SetActive( isActive );
			} 
		}

		public void OnGoToRepairDockClicked()
		{
			this.OnButtonClicked( CanvasButtonType.Repair );
		}

		public void OnGoToJoinClanClicked()
		{
			this.OnButtonClicked( CanvasButtonType.Clan );
		}

		public void OnGoToCarrierClicked()
		{
			this.OnButtonClicked( CanvasButtonType.GoHome );
		}


		private void OnButtonClicked( CanvasButtonType type )
		{
			if( _callbacks != null && _callbacks.ContainsKey( type ) )
			{
				_callbacks[ type ]();
			}
		}
	}
}
