/*
 * Shows a chat window with country and clan channels plus a list of blocked users. Everything
 * shown is rebuilt from `_dataCenter.Chat` into rows created under one shared container. `Init`
 * must run first: it subscribes to the chat events, which `OnDestroy` removes again, and it
 * selects the tab for the chat's current channel. Changing tabs goes through `SetCurTab`, which
 * points the chat at the matching channel, clears every row and refills the view. New messages are
 * appended live, and the list scrolls to the bottom after the layout settles.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.Audio;
using Elravan.Locale;
using Elravan.Social;

using Evtedor;
using Evtedor.Chat;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Social;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Evtedor.SharedLogic;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
  public class ChatWindow: GuiController
  {
    [Serializable]
    public enum Tab {
      None,
      Country,
      Clan,
      BlockedUsers
    }

    /// <summary>
    /// Cap on message rows kept in the window, both when filling a channel and when appending live
    /// messages.
    /// </summary>
    private const int _maxMessageCount = 30;

    [SerializeField] Elements.DialogTab[] _tabs;
    
    [SerializeField] Text _windowTitle;
    [SerializeField] Button _facebookButtonSmall;
    [SerializeField] Button _socialButtonSmall;
    [SerializeField] public Sprite _gameServiceIcon;
    [SerializeField] public Sprite _gameCenterIcon;
    [SerializeField] InputField _sendMessageText;
    [SerializeField] GameObject _messagePrefab;
    [SerializeField] GameObject _userPrefab;
    [SerializeField] GameObject _container;
    [SerializeField] CarouselVerticalScroller _scrollRect;
    [SerializeField] VerticalLayoutGroup _layout;
    [SerializeField] CanvasGroup _layoutCanvasGroup;
    [SerializeField] RectTransform _messagesBlock;
    [SerializeField] RectTransform _inputBlock;
    [SerializeField] Counter _clanNewMessagesCounter;
    [SerializeField] GameObject _throbber;
    [SerializeField] Button _sendButton;
    [SerializeField] ButtonHelpTooltip _clanDisabledTooltip;

    private SocialPlatform _curPlatform;
    private List<ChatWindowMessage> _messages = new List<ChatWindowMessage>();
    private List<ChatWindowUser> _users = new List<ChatWindowUser>();
    /// <summary>
    /// Starts as `Tab.None`, the enum's default value, until `Init` selects a tab.
    /// </summary>
    private Tab _curTab;
    /// <summary>
    /// Messages block size taken from the prefab, so that showing the blocked-users list, which
    /// grows the block over the hidden input area, can be undone.
    /// </summary>
    private Vector2 _originalMessagesBlockSize;

    public ChatWindow()
    {
    }

    public void Init()
    {
      // These handlers must stay paired with the removals in `OnDestroy`, or the chat would keep
      // calling into a destroyed window.
      _dataCenter.Chat.OnMessageRecieved += ChatOnMessageRecieved;
      _dataCenter.Chat.OnNewMessagesCountChanged += UpdateCounters;
      _dataCenter.Chat.OnAuthComplete += ChatOnAuthComplete;
      _dataCenter.Chat.OnDisconnected += ChatOnOnDisconnected;
      _dataCenter.Chat.OnError += ChatOnError;
      
      _curPlatform = SocialManager.CurSocialPlatform();
      _socialButtonSmall.image.sprite = (_curPlatform != SocialPlatform.GooglePlayGames) ? _gameCenterIcon : _gameServiceIcon;

      _originalMessagesBlockSize = _messagesBlock.sizeDelta;

      // Replaces whatever `_layoutCanvasGroup` was set to in the inspector with the layout
      // object's own `CanvasGroup`, which `ScrollContentDown` fades.
      _layoutCanvasGroup = _layout.gameObject.GetComponent<CanvasGroup>();
      
      // Clan membership is checked once here, so the tooltip does not follow later changes while
      // the window is open.
      _clanDisabledTooltip.enabled = (_logic.Clan == null);

      if (_clanDisabledTooltip.enabled)
      {
        List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
        tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("goto_button"), OnShowClanWindow));
        _clanDisabledTooltip.OnTooltipCreated += (tooltip) => {
          tooltip.GetTooltipBehaviour<HelpTooltipButton>().Init(Locale.TryGet("chat_join_the_alliance_tooltip"), tooltipButtons);
        };
      }

      InitSocialButtons();

      // If the current channel maps to `Tab.None`, this call matches the initial `_curTab` and
      // returns early, leaving no tab selected.
      SetCurTab(ChannelToTab(_dataCenter.Chat.CurrentChannel));
      
      UpdateCounters();
      
      UpdateAuthStatus();
    }

    private void OnDestroy()
    {
      _dataCenter.Chat.OnMessageRecieved -= ChatOnMessageRecieved;
      _dataCenter.Chat.OnNewMessagesCountChanged -= UpdateCounters;
      _dataCenter.Chat.OnAuthComplete -= ChatOnAuthComplete;
      _dataCenter.Chat.OnDisconnected -= ChatOnOnDisconnected;
      _dataCenter.Chat.OnError -= ChatOnError;
    }

    private void Update()
    {
      // The window drives the chat's per-frame update itself, so that processing runs only while a
      // chat window exists.
      _dataCenter.Chat.Update();
    }
    
    private void OnApplicationPause(bool pausedState)
    {
      if (pausedState == true)
      {
        // Disconnecting on pause raises `OnDisconnected`, which shows the throbber and disables
        // sending until authorization completes again.
        _dataCenter.Chat.Disconnect();
      }
    }

    /// <summary>
    /// Forces a full rebuild of the current tab even though it is unchanged; called after blocking,
    /// unblocking, member removal and authorization.
    /// </summary>
    public void UpdateTab()
    {
      SetCurTab(_curTab, true);
    }
    
    private void SetCurTab(Tab tab, bool force = false)
    {
      // Reselecting the visible tab does nothing unless forced, which avoids clearing and
      // rebuilding identical rows.
      if (_curTab == tab && force == false)
      {
        return;
      }

      // The clan tab is refused without a clan, and the previous tab stays selected and unchanged.
      if (tab == Tab.Clan && _logic.Clan == null)
      {
        return;
      }
      
      _curTab = tab;
      
      // Tab objects are matched by the enum name, so each `DialogTab.Id` must equal a `Tab` member
      // name. LINQ `First` throws if none matches.
      DialogTab targetTab = _tabs.First(t => tab.ToString() == t.Id);
      
      // send others to bottom
      foreach (var tabItem in _tabs)
      {
        if (tabItem != targetTab)
        {
          tabItem.transform.SetAsFirstSibling();
          tabItem.Selected = false;  
          tabItem.Button.enabled = true;
        }
      }

      // As the last sibling, the selected tab is drawn above the others. Its button is disabled so
      // it cannot be clicked again.
      targetTab.transform.SetAsLastSibling();
      targetTab.Selected = true;
      targetTab.Button.enabled = false;

      switch(_curTab)
      {
        case Tab.Country:
          _dataCenter.Chat.SetCurrentChannel(TabToChannel(_curTab));
          _windowTitle.text = Elravan.Locale.Locale.TryGet("chat_title_country");
          FillMessages(_dataCenter.Chat.CurrentChannel);
          SetChannelViewed(ChatChannel.country);
          break;
        case Tab.Clan:
          _dataCenter.Chat.SetCurrentChannel(TabToChannel(_curTab));
          _windowTitle.text = Elravan.Locale.Locale.TryGet("chat_title_clan");
          FillMessages(_dataCenter.Chat.CurrentChannel);
          SetChannelViewed(ChatChannel.clan);
          break;
        // The blocked-users tab leaves the chat's current channel unchanged, so it is not marked
        // viewed either.
        case Tab.BlockedUsers:
          _windowTitle.text = Elravan.Locale.Locale.TryGet("chat_title_blocked_users");
          FillBlockedUsers();
          break;
      }
    }
    
    private void SetChannelViewed(ChatChannel channel)
    {
      _dataCenter.Chat.SetChannelViewed(channel);
    }
    
    private void UpdateCounters()
    {
      _clanNewMessagesCounter.SetValue(_dataCenter.Chat.NewMessagesCount(ChatChannel.clan));
    }
    
    private void UpdateAuthStatus()
    {
      // Until the chat is authorized, the throbber is shown and the send button stays inactive.
      _throbber.SetActive(_dataCenter.Chat.IsAuthorized == false);
      _sendButton.interactable = _dataCenter.Chat.IsAuthorized;
    }
    
    public void OnTab(string tabId)
    {
      // The parse result is boxed, and `as Tab?` unwraps it. Any string that names `None`, the
      // enum's default value, is rejected below.
      var newTab = (Enum.Parse(typeof(Tab), tabId) as Tab?) ?? Tab.None;

      if(newTab == Tab.None)
      {
        throw new ArgumentException("tabId is not valid TopTab");
      }

      SetCurTab(newTab);
      
      Elravan.Audio.AudioSystem.Instance.PlaySound("sound_switch_tab");
    }
    
    private void InitSocialButtons()
    {
      if (SocialManager.Instance.IsLoggedIn(SocialPlatform.FacebookGraphApiV2))
      {
        GuiEffect.Reset(_facebookButtonSmall.gameObject);
      }
      else
      {
        GuiEffect.GrayEffect(_facebookButtonSmall.gameObject);
      }
      
      if (SocialManager.Instance.IsLoggedIn(_curPlatform))
      {
        GuiEffect.Reset(_socialButtonSmall.gameObject);
      }
      else
      {
        GuiEffect.GrayEffect(_socialButtonSmall.gameObject);
      }
    }

    public void OnFacebookSmallButton()
    {
      var handler = new Social.SocialButtonClickHandlers.SimpleLoginHandler(_guiManager,SocialPlatform.FacebookGraphApiV2);
      handler.Handle();
    }

    public void OnSocialSmallButton()
    {
      var handler = new Social.SocialButtonClickHandlers.SimpleLoginHandler(_guiManager,_curPlatform);
      handler.Handle();
    }

    public void OnValueChanged()
    {
      // Surrogate characters are stripped from the input. The field is reassigned only when
      // stripping changed something, so ordinary typing leaves it untouched.
      string text = Utils.Utils.StripSurrogateSymbols(_sendMessageText.text);
      if (String.Equals(text,_sendMessageText.text))
      {
        return;
      }
      _sendMessageText.text = text;
    }

    public void OnSend()
    {
      var text = _sendMessageText.text.Trim();
      // Input that is empty or only whitespace is not sent.
      if (text == String.Empty)
      {
        return;
      }
      
      // The target channel comes from the visible tab. The input block is hidden on the
      // blocked-users tab, whose mapping would otherwise fall back to country.
      var chatChannel = TabToChannel(_curTab);
      
      _dataCenter.Chat.Send(text, chatChannel);
      
      _sendMessageText.text = String.Empty;
      // After sending, the field and its right-to-left input helper are both reset.
      _sendMessageText.GetComponent<RtlInputFixer>().Reset();
    }

    private void ChatOnMessageRecieved(ChatChannel chatChannel, ChatMessage chatMessage)
    {
      // Messages for a channel that is not visible, or any message while the blocked list is
      // shown, are not drawn here.
      if (_curTab == Tab.BlockedUsers || TabToChannel(_curTab) != chatChannel)
      {
        return;
      }
      
      if (_dataCenter.Chat.IsMessageBlocked(chatChannel, chatMessage))
      {
        return;
      }
      
      // Once 30 rows exist, the oldest is destroyed before adding, so the count never exceeds
      // `_maxMessageCount`.
      if (_messages.Count + 1 > _maxMessageCount)
      {
        RemoveFirstMessage();
      }
      
      AddMessage(chatMessage);
      
      // Live messages scroll without hiding the list, unlike a full refill.
      StartCoroutine(ScrollContentDown());

      // This marks the channel of the visible tab, where the message arrived, as viewed.
      SetChannelViewed(chatChannel);
    }
    
    private void FillMessages(ChatChannel chatChannel)
    {
      Clear();
      
      // Restores the input area and the original block size that `FillBlockedUsers` may have
      // changed.
      _inputBlock.gameObject.SetActive(true);
      _messagesBlock.sizeDelta = _originalMessagesBlockSize;
      
      AddMessages(_dataCenter.Chat.GetFilteredMessages(chatChannel, _maxMessageCount));

      // After a full refill the list is hidden until it has scrolled, so the jump to the bottom is
      // not visible.
      StartCoroutine(ScrollContentDown(true));
    }
    
    private void AddMessages(List<ChatMessage> messages)
    {
      foreach (var message in messages)
      {
        AddMessage(message);
      }
    }
    
    private void AddMessage(ChatMessage message)
    {
      var chatWindowMessage = _messagePrefab.InstantiateInParent<ChatWindowMessage>(_container.transform);
      chatWindowMessage.Init(this, message, _logic, _dataCenter, _guiManager);
      _messages.Add(chatWindowMessage);
    }

    private void RemoveFirstMessage()
    {
      var chatWindowMessage = _messages[0];
      _messages.RemoveAt(0);
      Destroy(chatWindowMessage.gameObject);
    }
    
    private void RemoveAllMessages()
    {
      foreach (var chatWindowMessage in _messages)
      {
        Destroy(chatWindowMessage.gameObject);
      }
      _messages.Clear();
    }
    
    private IEnumerator ScrollContentDown(bool hide = false)
    {
      if (hide == true)
      {
        _layoutCanvasGroup.alpha = 0;
      }
      // wait for two frames prevents ScrollContentDown glitch when Content height overflow
      yield return new WaitForEndOfFrame();
      yield return new WaitForEndOfFrame();

      if (hide == true)
      {
        _layoutCanvasGroup.alpha = 1;
      }
      
      // Scrolls only when the content is taller than the viewport. Example: content height 900,
      // viewport height 600 and bottom padding 10 give an anchored y of 900 - 600 + 10 = 310.
      Rect viewportRect = (_scrollRect.transform as RectTransform).rect;
      float viewportHeight = viewportRect.height;
      var containerRect = _scrollRect.Content.rect;
      
      if (containerRect.height > viewportHeight)
      {
        float pos = _scrollRect.Content.rect.height - viewportHeight + _layout.padding.bottom;

        // Clamps the position so it never goes below zero.
        if (pos < 0)
        {
          pos = 0;
        }
        
        _scrollRect.Content.anchoredPosition =
          new Vector2(_scrollRect.Content.anchoredPosition.x, pos);

        // Stop move
        _scrollRect.StopMovement();
      }
    }
    
    private Tab ChannelToTab(ChatChannel channel)
    {
      switch (channel)
      {
        case ChatChannel.clan:
          return Tab.Clan;
        case ChatChannel.country:
          return Tab.Country;
        default:
          return Tab.None;
      }
    }
    
    /// <summary>
    /// Every tab other than Clan, including None and BlockedUsers, maps to the country channel.
    /// </summary>
    private ChatChannel TabToChannel(Tab tab)
    {
      switch(tab)
      {
        case Tab.Clan:
          return ChatChannel.clan;
        case Tab.Country:
          return ChatChannel.country;
        default:
          return ChatChannel.country;
      }
    }
    
    /// <summary>
    /// Messages and blocked users share `_container`, so both kinds of row are removed before
    /// either kind is filled.
    /// </summary>
    private void Clear()
    {
      RemoveAllMessages();
      RemoveAllUsers();
    }
    
    private void FillBlockedUsers()
    {
      Clear();
      
      _inputBlock.gameObject.SetActive(false);
      // The input block is hidden and its height is added to the list. Example: a block height of
      // 500 and an input height of 80 give 580.
      _messagesBlock.sizeDelta = new Vector2(_originalMessagesBlockSize.x, _originalMessagesBlockSize.y + _inputBlock.sizeDelta.y);
      
      AddUsers(_dataCenter.Chat.GetBlockedUsers());
    }
    
    private void AddUsers(List<ChatUser> users)
    {
      foreach (var user in users)
      {
        AddUser(user);
      }
    }
    
    private void AddUser(ChatUser user)
    {
      var chatWindowUser = _userPrefab.InstantiateInParent<ChatWindowUser>(_container.transform);
      chatWindowUser.Init(this, user, _logic, _dataCenter, _guiManager);
      _users.Add(chatWindowUser);
    }

    private void RemoveAllUsers()
    {
      foreach (var chatWindowUser in _users)
      {
        Destroy(chatWindowUser.gameObject);
      }
      _users.Clear();
    }
    
    private void ChatOnAuthComplete()
    {
      // The rebuild after authorization reloads the current tab's messages.
      UpdateTab();
      
      UpdateAuthStatus();
    }
    
    private void ChatOnOnDisconnected()
    {
      UpdateAuthStatus();
    }
    
    private void ChatOnError(string code, string message)
    {
      // For a ban, the error message carries the ban length in milliseconds. If it fails to parse,
      // `ms` stays 0.
      if (code == "banned")
      {
        long ms = 0;
        long.TryParse(message, out ms);
        _guiManager.ShowAlert(String.Format(Elravan.Locale.Locale.TryGet("chat_message_on_user_complaint"), Converter.MsToFormatedString(ms, false, false)));

        // times in seconds unix format of complaint ban end
        int banTime = PlayerPrefs.GetInt("chat_ban_until", 0);
        var banDate = Converter.GetDateTimeFromUnixTime(banTime * 1000L);

        // The stats event is sent and the ban end is stored only when no stored ban is still
        // running, so repeated errors during one ban report it once.
        if (banDate < DateTime.Now.ToLocalTime())
        {
          var chatBanEvent = MellanoStats.CreateEvent<ChatBanEvent>(false);
          chatBanEvent.UserId = this._logic.Data.self.userId;
          // Integer division truncates to whole days. Example: 129600000 ms gives 1 day, not 1.5.
          chatBanEvent.Duration = Mathf.RoundToInt((float)(ms / 1000 / 60 / 60 / 24));
          MellanoStats.SendEvent(chatBanEvent);

          banDate = DateTime.Now;
          banDate = banDate.AddMilliseconds(ms);
          PlayerPrefs.SetInt("chat_ban_until", (int)(Converter.GetUnixTimeFromDateTime(banDate) / 1000));
        }
      }
    }

    private void OnShowClanWindow()
    {
      // The chat closes before the clan screen opens. If the matching screen is not found, nothing
      // else happens.
      Close();
      
      if (GameStateManager.GameState.IsCarrier) {
        var screen = _guiManager.TryGet<ScreenCarrier>();
        if (screen != null) {
          screen.OnClansClicked();
        }
      } else {
        var screen = _guiManager.TryGet<ScreenLocal>();
        if (screen != null) {
          screen.OpenClanButton();
        }
      }
    }
  }
}
