// Stand-in for Unity's UnityEngine.UI.CanvasScaler.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        /// <summary>
        /// This component only stores the resolution; unlike Unity's, it never scales the canvas.
        /// </summary>
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
    }
}
