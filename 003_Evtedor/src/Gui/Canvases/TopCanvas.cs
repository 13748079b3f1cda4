namespace Evtedor.Gui.Canvases {

  /// <summary>
  /// The canvas over all others, for tooltips, arrows and what must show above every screen.
  /// </summary>
  public class TopCanvas : CanvasBase {

    public static TopCanvas Instance { get; private set; }

    void Awake() {
      Instance = this;
    }

    void OnDestroy() {
      if (Instance == this) {
        Instance = null;
      }
    }
  }

}
