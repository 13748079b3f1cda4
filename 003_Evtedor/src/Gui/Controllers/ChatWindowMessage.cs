/*
 * Draws one chat message row: the author name, the time elapsed since sending, the text, and
 * colours that mark the local player's own messages. Messages that carry arguments are treated as
 * localization keys and formatted with localized arguments. A tooltip on each foreign message
 * offers actions that depend on the chat's current channel: visiting, blocking, complaining,
 * viewing the author's clan, or removing a clan member. Several of these actions make the owning
 * `ChatWindow` rebuild its tab, which destroys this row. The row's height is measured once after
 * its first render.
 */
using System;
using System.Collections.Generic;
using lanvetor.evtedor.clanData;
using Elravan.Gui;
using Elravan.Locale;
using Evtedor;
using Evtedor.Chat;
using Evtedor.Clan;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Mellano;
using Evtedor.Mellano.Events;
using Evtedor.Social;
using Evtedor.Utils;
using Evtedor.SharedLogic;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
  public class ChatWindowMessage: MonoBehaviour
  {
    [SerializeField] private Text _name;
    [SerializeField] private Text _date;
    [SerializeField] private Text _text;
    [SerializeField] private Image _back;
    [SerializeField] private GameObject _titleBlock;
    [SerializeField] private GameObject _textBlock;
    [SerializeField] private LayoutElement _layoutElement;
    [SerializeField] private ButtonHelpTooltip _tooltip;
    [SerializeField] private Color _nameColorDefault;
    [SerializeField] private Color _nameColorPlayer;
    [SerializeField] private Color _backColorDefault;
    [SerializeField] private Color _backColorPlayer;

    private ChatWindow _chatWindow;
    private ChatMessage _chatMessage;
    private ISharedLogic _sharedLogic;
    private GuiManager _guiManager;
    private DataCenter _dataCenter;
    /// <summary>
    /// Set by `Init` so that `OnRenderObject` measures the layout once, after the text has been
    /// laid out.
    /// </summary>
    private bool _calculateSize;
    /// <summary>
    /// Clan id of the pending clan-info request, kept so the request can be stopped. It is null
    /// when nothing is pending.
    /// </summary>
    private string _clanInfoRequestClanId;

    public void Init(ChatWindow chatWindow, ChatMessage chatMessage, ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
    {
      _chatWindow = chatWindow;
      _chatMessage = chatMessage;
      _sharedLogic = sharedLogic;
      _dataCenter = dataCenter;
      _guiManager = guiManager;
      _name.text = _chatMessage.Name;
      // Shows how long ago the message was sent, as the current time minus the message time.
      _date.text = Converter.MsToFormatedStringShort(_sharedLogic.TimeProvider.GetTime() - _chatMessage.Time);
      _text.text = _chatMessage.Text;
      
      if (_sharedLogic.Data.self.userId == _chatMessage.UserId)
      {
        _name.color = _nameColorPlayer;
        _back.color = _backColorPlayer;
      }
      else
      {
        _name.color = _nameColorDefault;
        _back.color = _backColorDefault;
      }

      // Messages with arguments use their text and name as localization keys. String arguments are
      // localized as keys too, while other arguments are passed through unchanged.
      if (_chatMessage.args != null) {
        object[] args = new object[_chatMessage.args.Length];
        for (int i = 0; i < _chatMessage.args.Length; ++i) {
          var arg = _chatMessage.args[i];
          args[i] = (arg is string) ? Elravan.Locale.Locale.TryGet(arg as string) : arg;
        }
        
        _text.text = (_chatMessage.args != null) ? Elravan.Locale.Locale.TryGet(_text.text, args) : Elravan.Locale.Locale.TryGet(_text.text);
        _text.supportRichText = true;
        
        _name.text = Elravan.Locale.Locale.TryGet(_name.text);
        _name.supportRichText = true;
      }

      CreateButtons();

      _calculateSize = true;
    }

    private void CreateButtons()
    {
      // The local player's own messages get no tooltip actions.
      if (_sharedLogic.Data.self.userId != _chatMessage.UserId)
      {
        List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();

        if (String.IsNullOrEmpty(_chatMessage.MapId) == false)
        {
          tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_visit"), OnVisit));
        }

        // The buttons follow the chat's current channel, which `SetCurTab` keeps equal to the
        // visible tab.
        if (_dataCenter.Chat.CurrentChannel == ChatChannel.country)
        {
          tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_block"), OnBlock));
          if (_chatMessage.ClanId != null)
          {
            tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_view_clan"), OnViewClan));
          }
          tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_compain"), OnComplain));
        }

        if (_dataCenter.Chat.CurrentChannel == ChatChannel.clan)
        {
          if (_sharedLogic.Clan != null)
          {
            // A lookup that fails leaves `null`, which is passed to `ClanMemberRole.Create` as it
            // stands, for both the local player and the author.
            ClanMember member = null;
            _sharedLogic.Clan.members.TryGetValue(_sharedLogic.Data.self.userId, out member);
            var ownCand = ClanMemberRole.Create(member);
            if (String.IsNullOrEmpty(_chatMessage.UserId) == false)
            {
              ClanMember memberCandidate = null;
              _sharedLogic.Clan.members.TryGetValue(_chatMessage.UserId, out memberCandidate);
              var candCand = ClanMemberRole.Create(memberCandidate);
              if (ownCand.CanRemove(candCand) == true)
              {
                tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("clan_button_remove_member"), OnRemove));
              }
            }
          }
        }

        // With no actions available, the tooltip is disabled entirely instead of showing an empty
        // list.
        if (tooltipButtons.Count > 0)
        {
          _tooltip.OnTooltipCreated += (tooltip) => {
            tooltip.GetTooltipBehaviour<HelpTooltipButton>().Init(tooltipButtons);
          };
        }
        else
        {
          _tooltip.enabled = false;
        }
      }
      else
      {
        _tooltip.enabled = false;
      }
    }
    
    private void OnRenderObject()
    {
      if (_calculateSize == true)
      {
        // The height is the title block's size plus the text block's laid-out height. It is
        // written into `minHeight`, which the vertical layout uses.
        _layoutElement.minHeight = (_titleBlock.transform as RectTransform).sizeDelta.y
        + (_textBlock.transform as RectTransform).rect.height;

        _calculateSize = false;
      }
    }

    public float GetHeight()
    {
      // Before the first render, this returns the `minHeight` the prefab already had.
      return _layoutElement.minHeight;
    }
    
    private void OnVisit()
    {
      _tooltip.Close();
      _chatWindow.Close();
      GameStateManager.MapVisitPreview(_chatMessage.MapId);
    }

    private void OnBlock()
    {
      _dataCenter.Chat.BlockUser(_chatMessage);
      // The forced rebuild clears every row, this one included.
      _chatWindow.UpdateTab();
    }
    
    private void DisposeClanInfoRequest()
    {
      // Stops a pending request, so that at most one is outstanding per row.
      if (_clanInfoRequestClanId != null)
      {
        _dataCenter.ClanManager.StopRequestClanInfo(_clanInfoRequestClanId);
        _clanInfoRequestClanId = null;
      }
    }
    
    private void OnViewClan()
    {
      DisposeClanInfoRequest();
      
      _clanInfoRequestClanId = _chatMessage.ClanId;
      // When the answer arrives, the request id is cleared before the dialog is shown.
      _dataCenter.ClanManager.GetClanInfo(_clanInfoRequestClanId, false, (info) =>{
        DisposeClanInfoRequest();
        OnClanInfoReceived(info.clanData);
      });
    }

    private void OnClanInfoReceived(ClanDataBase clan)
    {
      // A null clan means the clan no longer exists, so an error dialog is shown instead.
      if (clan != null)
      {
        ClanInfoDialog clanDialog = _guiManager.Show<ClanInfoDialog>(DisplayMode.Modal);
        clanDialog.Init(clan, () =>
        {
          clanDialog.Close();
          // Closing the clan dialog opens a fresh chat window. `Init` must be called on it to
          // subscribe to events and select a tab.
          ChatWindow chatDialog = _guiManager.Show<ChatWindow>(DisplayMode.Modal);
          chatDialog.Init();
        });
      }
      else
      {
        SimpleDialog errorDialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
        errorDialog.InitOkDialog("error_title", "clan_command_error_ClanRemoved", "close_button");
      }
    }

    private void OnComplain()
    {
      // The complaint targets the message author on the chat's current channel.
      _dataCenter.Chat.Complain(_chatMessage.UserId, _dataCenter.Chat.CurrentChannel);
    }
    
    private void OnRemove()
    {
      _tooltip.Close();
      SimpleDialog dialog = _guiManager.Show<SimpleDialog>(DisplayMode.Modal);
      dialog.InitYesNoDialog("clan_remove_member_warring_title", "clan_remove_member_warring_text", "yes_button", "no_button");
      // The member is removed only after the user confirms. After removal, the chat tab is
      // rebuilt.
      dialog.OnYesCallback += () => {
        _dataCenter.ClanManager.RemoveClanMember(_chatMessage.UserId, () => {
          _chatWindow.UpdateTab();
        });
      };
    }
  }
}
