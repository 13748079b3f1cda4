/*
 * Waits for the location view to finish loading its level, then for every map item view not yet
 * loaded to raise MapObjectInited. The views are taken from the map model's items and tracked in
 * _waiting, and each handler is removed as its view reports. The task completes when the list
 * empties, or at once if nothing was waiting. Stop unsubscribes everything still pending, so a
 * stopped task gets no late callbacks.
 */
using System.Collections.Generic;
using Evtedor.Initialization;
using Evtedor.Models;
using Evtedor.Views.Common;

namespace Evtedor.Common.Tasks
{
  /// <summary>
  /// Waits until the map's location and the views of its items have loaded their objects.
  /// </summary>
  public class LoadMapItemViewsTask : LoadingTask
  {
    private readonly DataCenter _dataCenter;
    private readonly List<IMapItemView> _waiting = new List<IMapItemView>();
    private int _total;

    public LoadMapItemViewsTask(DataCenter dataCenter)
    {
      _dataCenter = dataCenter;
    }

    public override int Weight { get { return 10; } }

    public override string ErrorCode { get { return "LMV"; } }

    public override float Progress
    {
      // Counts finished views; e.g. 10 waited on with 4 left gives 0.6. It stays -1 before the
      // level has loaded or when no view had to be waited on.
      get { return _total > 0 ? (float)(_total - _waiting.Count) / _total : -1f; }
    }

    public override void Start()
    {
      if (_dataCenter.LocationView.Loaded)
      {
        OnLevelLoadDone();
      }
      else
      {
        _dataCenter.LocationView.LevelLoadDone += OnLevelLoadDone;
      }
    }

    public override void Stop()
    {
      _dataCenter.LocationView.LevelLoadDone -= OnLevelLoadDone;
      foreach (IMapItemView view in _waiting)
      {
        view.MapObjectInited -= OnMapObjectInited;
      }
      _waiting.Clear();
    }

    private void OnLevelLoadDone()
    {
      // Unsubscribes first so a second LevelLoadDone cannot add the views again; on the
      // already-loaded path this removal does nothing.
      _dataCenter.LocationView.LevelLoadDone -= OnLevelLoadDone;
      foreach (IMapItemModel model in _dataCenter.MapModel.GetMapItems())
      {
        IMapItemView view = _dataCenter.MapView.GetMapItemView(model.ItemId);
        // Views that are already loaded are never waited on, so they add nothing to _total.
        if (view != null && !view.Loaded)
        {
          _waiting.Add(view);
          view.MapObjectInited += OnMapObjectInited;
        }
      }
      _total = _waiting.Count;
      if (_total == 0)
      {
        OnComplete();
      }
    }

    private void OnMapObjectInited(IMapItemView view)
    {
      view.MapObjectInited -= OnMapObjectInited;
      _waiting.Remove(view);
      if (_waiting.Count == 0)
      {
        OnComplete();
      }
    }
  }
}
