using UnityEngine;

namespace Evtedor.Gui.Canvases {

  /// <summary>
  /// A UI canvas; its rect gives the size that viewport points are scaled to.
  /// </summary>
  public class CanvasBase : MonoBehaviour {

    public Rect CanvasRect {
      get { return ((RectTransform)transform).rect; }
    }

    public Canvas CanvasObject {
      get { return GetComponent<Canvas>(); }
    }
  }

}
