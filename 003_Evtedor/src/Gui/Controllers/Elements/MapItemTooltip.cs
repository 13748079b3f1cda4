using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    /// <summary>
    /// The hint floating over a map item (what the player can do with it now).
    /// </summary>
    public class MapItemTooltip : MonoBehaviour
    {
        [SerializeField]
        private Text _text;

        public void SetText(string text)
        {
            _text.text = text;
        }
    }
}
