namespace Evtedor.Gui.Canvases {

  /// <summary>
  /// The canvas of the screens and dialogs, which stay put while the map moves; its CanvasScaler
  /// scales them to the screen.
  /// </summary>
  public class StaticCanvas : CanvasBase {
  }

}
