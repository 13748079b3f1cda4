using UnityEngine;

namespace Evtedor.Gui.Data
{
    /// <summary>
    /// A page of the clan war help: two hints and a picture (null when the page has none).
    /// </summary>
    public class WarHelpEntry
    {
        #region Fields

        public string Hint1;

        public string Hint2;

        public Sprite Sprite;

        #endregion
    }
}
