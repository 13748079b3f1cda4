using System;
using UnityEngine;

namespace Evtedor.Gui.Data
{
    /// <summary>
    /// How a button looks when it pays with a resource: the resource id, and the button's sprite
    /// and colour for it.
    /// </summary>
    [Serializable]
    public class ResourceButtonViewData
    {
        #region Fields

        public string Resource;

        public Sprite Sprite;

        public Color Color;

        #endregion
    }
}
