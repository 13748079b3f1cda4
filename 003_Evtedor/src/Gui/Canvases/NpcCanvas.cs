using System.Collections.Generic;

namespace Evtedor.Gui.Canvases {

  public class NpcCanvas : CanvasBase {

    /// <summary>
    /// Registry of the NPC canvases that are currently enabled.
    /// </summary>
    private static readonly List<NpcCanvas> _instances = new List<NpcCanvas>();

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
