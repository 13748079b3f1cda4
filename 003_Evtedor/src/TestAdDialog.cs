/*
 * Closes the dialog and raises C# events: onAdClose raises only the close event,
 * onAdWachedAndClosed raises ad-watched and then close, and onAdWached raises ad-watched without
 * closing.
 */
using System;
using Elravan.Gui;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using UnityEngine;

public class TestAdDialog : GuiController
{
    public event Action OnCloseEvent;
    public event Action OnAdWatchedEvent;

    public void onAdClose() {
        Close();
        if (OnCloseEvent != null) {
            OnCloseEvent();
        }
    }

    public void onAdWachedAndClosed() {
        Close();
       if (OnAdWatchedEvent != null)
        {
            OnAdWatchedEvent();
        }
        if (OnCloseEvent != null) {
            OnCloseEvent();
        }
    }
    public void onAdWached()
    {
       if (OnAdWatchedEvent != null)
        {
            OnAdWatchedEvent();
        }
    }
}
