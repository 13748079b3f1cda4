using System;
using UnityEngine;
using UnityEngine.Events;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Gui.Data
{
    /// <summary>
    /// One tab of a dialog: the tab itself (its button selects it), the content shown while it
    /// is selected, and the handler called when it gets selected.
    /// </summary>
    [Serializable]
    public class TabCallbackEntry
    {
        #region Fields

        public DialogTab Tab;

        public GameObject Content;

        public UnityEvent OnSelected = new UnityEvent();

        #endregion
    }
}
