using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Gui.Canvases {

  public class NpcCanvas : CanvasBase {

    /// <summary>
    /// Registry of the NPC canvases that are currently enabled.
    /// </summary>
    private static readonly List<NpcCanvas> _instances = new List<NpcCanvas>();

    [SerializeField]
    private RectTransform _canvasObject = null;

    /// <summary>
    /// The NPC's content under the canvas, hidden on its own while the canvas stays registered.
    /// </summary>
    public RectTransform CanvasObject {
      get { return _canvasObject; }
    }

    public static List<NpcCanvas> GetActiveInstances() {
      // A copy, so callers can iterate while canvases enable or disable.
      return new List<NpcCanvas>(_instances);
    }

    void OnEnable() {
      if (!_instances.Contains(this)) {
        _instances.Add(this);
      }
    }

    void OnDisable() {
      if (_instances.Contains(this)) {
        _instances.Remove(this);
      }
    }
  }

}
