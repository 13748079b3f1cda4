/*
 * Pairs a button caption with its click handler. The back colour starts with a fixed default and
 * can be changed later.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.Gui.Data
{
    public class ButtonCallbackEntry
    {
        #region Constructors

        public ButtonCallbackEntry(string text, UnityAction action)
        {
            this.Text = text;
            // Only BackColor has a public setter, so callers can change it after construction.
            this.BackColor = new Color(0.843f, 1f, 0f);
            this.Action = action;
        }

        #endregion

        #region Properties

		public string Text { get; private set; }

		public Color BackColor { get; set; }

        public UnityAction Action { get; private set; }

        #endregion
    }
}
