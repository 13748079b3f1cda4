/*
 * Compact chat preview that shows the newest messages of the chat room's current channel. Init
 * stores the user id and room, subscribes to incoming messages and completed authentication, and
 * fills the list. OnDestroy drops those subscriptions. A live message is shown only if it belongs
 * to the current channel and is not blocked. The oldest entry is dropped beyond the cap, and the
 * content is scrolled so the newest entry is visible. OnOpenMainChat raises OpenChat and then
 * closes the panel.
 */
using System;
using System.Collections.Generic;
using Evtedor.Chat;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ChatPanel : MonoBehaviour
	{
		/// <summary>
		/// Limits both the initial history fetch and the number of entries kept as live messages
		/// arrive.
		/// </summary>
		private const int _maxMessageCount = 3;

		[SerializeField]
		private UnityEngine.UI.Text _chatTitle;
		[SerializeField]
		private GameObject _messagePrefab;
		[SerializeField]
		private GameObject _messageContainer;
		[SerializeField]
		private ScrollRect _scrollRect;

		private readonly List<ChatPanelMessage> _messages = new List<ChatPanelMessage>();

		public event Action Closed = delegate {};
		public event Action OpenChat = delegate {};

		private string _userId;
		private ChatRoom _chatRoom;

		/// <summary>
		/// OnDestroy unsubscribes from _chatRoom, so Init must have run before the panel is
		/// destroyed.
		/// </summary>
		public void Init(string userId, ChatRoom chatRoom)
		{
			this._userId = userId;
			this._chatRoom = chatRoom;

			this._chatRoom.OnMessageRecieved += this.ChatOnMessageRecieved;
			this._chatRoom.OnAuthComplete += this.ChatOnAuthComplete;
			
			this.UpdateView();
		}

		private void UpdateView()
		{
			this.FillMessages(this._chatRoom.CurrentChannel);
			
			// The title is set only for the country and clan channels, and any other channel keeps
			// the current text.
			if (this._chatRoom.CurrentChannel == ChatChannel.country) {
				this._chatTitle.text = Elravan.Locale.Locale.TryGet("chat_title_country");
			}
			else if (this._chatRoom.CurrentChannel == ChatChannel.clan) {
				this._chatTitle.text =  Elravan.Locale.Locale.TryGet("chat_title_clan");
			}
		}

		private void OnDestroy()
		{
			// Clears the Closed subscribers so the panel no longer holds references to them.
			this.Closed = null;

			this._chatRoom.OnMessageRecieved -= this.ChatOnMessageRecieved;
			this._chatRoom.OnAuthComplete -= this.ChatOnAuthComplete;
			this._chatRoom = null;
		}

		public void Close()
		{
			if (this.Closed != null) {
				this.Closed();
			}
			Destroy(this.gameObject);
		}

		public void OnOpenMainChat()
		{
			// OpenChat fires before Close, which raises Closed and destroys the panel.
			this.OpenChat();
			this.Close();
		}
		
		private void ChatOnMessageRecieved(ChatChannel chatChannel, ChatMessage chatMessage)
		{
			if (chatChannel != this._chatRoom.CurrentChannel) {
				return;
			}

			if (this._chatRoom.IsMessageBlocked(chatChannel, chatMessage)) {
				return;
			}

			// With 3 entries already shown, 3 + 1 > 3 removes the oldest first, so the count never
			// exceeds the cap.
			if (this._messages.Count + 1 > _maxMessageCount) {
				this.RemoveFirstMessage();
			}

			this.AddMessage(chatMessage);
			
			this.ScrollContentDown();
		}

		private void FillMessages(ChatChannel chatChannel)
		{
			this.RemoveAllMessages();
			
			List<ChatMessage> messages = this._chatRoom.GetFilteredMessages(chatChannel, _maxMessageCount);
			this.AddMessages(messages);

			this.ScrollContentDown();
		}

		private void AddMessages(List<ChatMessage> messages)
		{
			foreach (ChatMessage message in messages) {
				this.AddMessage(message);
			}
		}

		private void AddMessage(ChatMessage message)
		{
			ChatPanelMessage panelMessage = this._messagePrefab.InstantiateInParent<ChatPanelMessage>(this._messageContainer.transform, false);
			panelMessage.Init(message, this._userId);
			this._messages.Add(panelMessage);
		}

		private void RemoveFirstMessage()
		{
			ChatPanelMessage message = this._messages[0];
			this._messages.RemoveAt(0);
			Destroy(message.gameObject);
		}

		private void RemoveAllMessages()
		{
			foreach (ChatPanelMessage message in this._messages) {
				Destroy(message.gameObject);
			}
			this._messages.Clear();
		}

		private void ScrollContentDown()
		{
			// Estimates the content height as the prefab height times the entry count, which
			// assumes every entry is as tall as the prefab. For example, 3 entries of 40 in a
			// 100-tall view give a scroll offset of 20, and an offset below zero is clamped to 0.
			float contentHeight = (this._messagePrefab.transform as RectTransform).sizeDelta.y * this._messages.Count;
			float contentScrollRange = contentHeight -
			                           (this._scrollRect.transform as RectTransform).rect.height;
			if (contentScrollRange < 0f) {
				contentScrollRange = 0f;
			}

			(this._scrollRect.content.transform as RectTransform).anchoredPosition = new Vector2((this._scrollRect.content.transform as RectTransform).anchoredPosition.x, contentScrollRange);
		}
		
		/// <summary>
		/// Rebuilds the list and title from whatever channel is current once authentication
		/// completes.
		/// </summary>
		private void ChatOnAuthComplete()
		{
			this.UpdateView();	
		}
	}
}
