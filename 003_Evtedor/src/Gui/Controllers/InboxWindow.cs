/*
 * Builds the inbox screen. It first asks the model to clean old messages, then creates one
 * InboxListItem per message and selects either the requested id or the first row. Selecting a row
 * marks its message as viewed, moves the highlight from the previous row and shows a body panel.
 * Offer and chest messages share the InboxBodyCommon panel, while plain or untyped messages use
 * InboxBodyMessage, and each panel is initialized again on every selection.
 */
using UnityEngine;
using Elravan.Common;
using Elravan.Locale;
using Locale = Elravan.Locale.Locale;

using Evtedor.Common;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

using System.Collections.Generic;

namespace Evtedor.Gui.Controllers
{
	public class InboxWindow : GuiController
	{
		[SerializeField]
		private GameObject _inboxListItemPrefab = null;

		[SerializeField]
		private GameObject _list = null;
		[SerializeField]
		private GameObject _bodyCommon = null;
		[SerializeField]
		private GameObject _bodyMessage = null;


		private List<InboxListItem> _listItems;

		private InboxListItem _selectedItem;
		private GameObject _selectedBody;


		public void Init(string itemId = null)
		{
			_dataCenter.InboxModel.TryCleanOldMessages();

			List<InboxMessage> inboxItemsData = _dataCenter.InboxModel.GetItems();

			_listItems = new List<InboxListItem>();

			foreach(var inboxItemData in inboxItemsData)
			{
				var inboxItem = _inboxListItemPrefab.InstantiateInParent<InboxListItem>(_list.transform);
				inboxItem.Init(this, inboxItemData);
				_listItems.Add(inboxItem);
			}


			// An itemId that matches no row selects nothing.
			if(itemId != null)
			{
				Select(itemId);
			}
			else if(_listItems.Count > 0)
			{
				Select(_listItems[0]);
			}
		}


		/// <summary>
		/// Searches the rows linearly and selects the first one whose message id matches.
		/// </summary>
		public void Select(string id)
		{
			foreach(var item in _listItems)
			{
				if(item.InboxItemData.id == id)
				{
					Select(item);
					return;
				}
			}
		}

		public void Select(InboxListItem item)
		{
			
			_dataCenter.InboxModel.MarkInboxMessageAsViewed(item.InboxItemData);


			if(_selectedItem != null)
			{
				_selectedItem.Unselect();
			}

			_selectedItem = item;
			_selectedItem.Select();

			CreateBody();
		}

		private void CreateBody()
		{
			// Hiding the previous body before Init lets InboxBodyCommon's OnDisable release its
			// timer when the same panel is reused.
			if(_selectedBody != null)
			{
				_selectedBody.SetActive(false);
			}

			if(_selectedItem.InboxItemData.type == "offer" || _selectedItem.InboxItemData.type == "chest")
			{
				_selectedBody = _bodyCommon;
				_selectedBody.GetComponent<InboxBodyCommon>().Init(_guiManager, _selectedItem.InboxItemData, _dataCenter, _logic.TimeProvider, this);
			}
			else if(_selectedItem.InboxItemData.type == "message" || _selectedItem.InboxItemData.type == null)
			{
				_selectedBody = _bodyMessage;
				_selectedBody.GetComponent<InboxBodyMessage>().Init(_guiManager, _selectedItem.InboxItemData, _dataCenter, _logic);
			}

			_selectedBody.SetActive(true);
		}


	}
}
