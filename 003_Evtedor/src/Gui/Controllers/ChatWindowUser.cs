/*
 * Draws one row in the blocked-users list, showing the user's name and a tooltip with an unblock
 * action and, when the user has a map id, a visit action. Unblocking makes the owning `ChatWindow`
 * rebuild its tab, which removes this row.
 */
using System;
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor;
using Evtedor.Chat;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.SharedLogic;

using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
  public class ChatWindowUser: MonoBehaviour
  {
    [SerializeField] private Text _name;
    [SerializeField] private ButtonHelpTooltip _tooltip;

    private ChatWindow _chatWindow;
    private ChatUser _chatUser;
    private ISharedLogic _sharedLogic;
    private GuiManager _guiManager;
    private DataCenter _dataCenter;

    public void Init(ChatWindow chatWindow, ChatUser chatUser, ISharedLogic sharedLogic, DataCenter dataCenter, GuiManager guiManager)
    {
      _chatWindow = chatWindow;
      _chatUser = chatUser;
      _dataCenter = dataCenter;
      _name.text = _chatUser.Name;

      CreateButtons();
    }

    private void CreateButtons()
    {
      List<ButtonCallbackEntry> tooltipButtons = new List<ButtonCallbackEntry>();
      if (String.IsNullOrEmpty(_chatUser.MapId) == false)
      {
        tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_visit"), OnVisit));
      }
      // Unblock is always added, so the list is never empty here and the tooltip stays enabled.
      tooltipButtons.Add(new ButtonCallbackEntry(Locale.TryGet("chat_button_unblock"), OnUnblock));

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

    private void OnVisit()
    {
      _tooltip.Close();
      _chatWindow.Close();
      // The chat window closes before the map preview opens.
      GameStateManager.MapVisitPreview(_chatUser.MapId);
    }

    private void OnUnblock()
    {
      _dataCenter.Chat.UnblockUser(_chatUser);
      // The forced rebuild reloads the blocked list and destroys this row.
      _chatWindow.UpdateTab();
    }
  }
}
