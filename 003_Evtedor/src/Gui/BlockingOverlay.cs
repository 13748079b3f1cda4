using Elravan.Gui;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui
{
    /// <summary>
    /// Covers the screen and takes the input while the client waits for the server. Each
    /// ShowConnecting is matched by a Hide; the overlay closes when the last one hides it.
    /// </summary>
    public class BlockingOverlay : GuiController
    {
        [SerializeField]
        private Text _text = null;

        private int _count;

        public static BlockingOverlay ShowConnecting(GuiManager guiManager)
        {
            var overlay = guiManager.TryGetOrCreate<BlockingOverlay>(DisplayMode.Normal, true);
            overlay._count++;
            overlay._text.text = Locale.TryGet("connecting");
            return overlay;
        }

        /// <summary>Hides one ShowConnecting, or with all every one of them.</summary>
        public static void Hide(GuiManager guiManager, bool all = true)
        {
            var overlay = guiManager.TryGet<BlockingOverlay>();
            if (overlay == null)
            {
                return;
            }
            overlay._count--;
            if (all || overlay._count <= 0)
            {
                overlay.Close();
            }
        }
    }
}
