// Stand-in for Unity's UnityEngine.UI.Shadow: an effect colour and distance on a graphic.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
    }
}
