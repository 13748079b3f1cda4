using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Views.Common
{
    /// <summary>
    /// The boat at the island that offers a video for a reward; it shows only while a video offer
    /// can be taken.
    /// </summary>
    public class SportingBoat : MonoBehaviour
    {
        private GuiManager _guiManager;

        public bool Visible
        {
            get { return gameObject.activeSelf; }
        }

        public void Init(GuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible && _guiManager != null);
        }
    }
}
