/*
 * Switches the game to another map for preview as a loading task: Start asks the processing queue
 * to switch to the map, flagged as an NPC map when the open cell names one. On success, the map
 * and location views and the map model are disposed and rebuilt for the cell's location. The
 * server's returned state is then loaded into the shared logic. Missing battle rewards and levels
 * for the cell or battle report are then filled in before Complete fires. Both handlers detach
 * themselves, and Stop detaches them and cancels a pending switch.
 */
using System;
using UnityEngine;
using Elravan.Common;
using Elravan.Server;
using JsonFx.Json;
using Evtedor.SharedLogic;
using Evtedor.Initialization;
using Evtedor.Gui;
using Evtedor.GlobalMap;
using Elravan.Resources;

namespace Evtedor.Common.Tasks
{
  [System.Obsolete]
  public class SwitchToPreviewTask : ILoadingTask
  {

    private readonly DataCenter _dataCenter;
    private readonly ISharedLogic _logic;
    private readonly GuiManager _guiManager;
    private readonly ProcessingQueue _processingQueue;

    private readonly string _mapId;
    private readonly string _cellId;
    private readonly int? _battleReportId;

    private SendSwitchTask _switch;

    public SwitchToPreviewTask(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, ProcessingQueue processingQueue,
      string mapId, string cellId, int? battleReportId)
    {
      _dataCenter = dataCenter;
      _logic = logic;
      _guiManager = guiManager;
      _processingQueue = processingQueue;

      _mapId = mapId;
      _cellId = cellId;
      _battleReportId = battleReportId;
    }

    #region ILoadingTask Members

    public Action<ILoadingTask> Complete { get; set; }
    public Action<ILoadingTask> Error { get; set; }

    public int Priority { get; private set; }
    public int Weight { get { return 1; } }

    public float Progress { get { return -1f; } }
    public string LoadingText { get { return null; } }
    public string ErrorMsg { get; private set; }
    public string ErrorCode { get { return "STP"; } }

    public void Start()
    {
      // A null cell id counts as not an NPC cell, so the switch is then sent as a player map.
      _switch = _processingQueue.SendSwitch(_mapId, IsCellNpc(_cellId));
      _switch.Complete += OnSwitchComplete;
      _switch.Error += OnSwitchError;
    }

    public void Stop()
    {
      // Stop does nothing if called before Start or a second time, because _switch is cleared
      // after the first stop.
      if (_switch != null)
      {
        // Handlers are removed before stopping, so the stopped switch can no longer call back into
        // this task.
        _switch.Complete -= OnSwitchComplete;
        _switch.Error -= OnSwitchError;
        _switch.Stop();
        _switch = null;
      }
    }
    #endregion

    private bool IsCellNpc(string cellId)
    {
      // Gives true only when cellId is non-null and its openCells entry has a non-empty npcMapId.
      return cellId != null && !string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[cellId].npcMapId);
    }

    private string GetLocation(string cellId)
    {
      // Without a cell, the player's primary location is used.
      if (cellId == null)
        return _logic.Data.self.primaryLocation;
      
      var cellOwner = IsCellNpc(_cellId) ? CellOwner.Npc : CellOwner.Player;
      // The owner enum name is lowercased to pick the key, so CellOwner.Npc reads location["npc"]
      // and Player reads location["player"].
      return _logic.Defs.globalMap.cells[cellId].location[cellOwner.ToString().ToLowerInvariant()];
    }

    #region Event Handlers

    private void OnSwitchComplete(IProcessingTask task)
    {
      _switch.Complete -= OnSwitchComplete;
      _switch.Error    -= OnSwitchError;

      // Only the "state" object of the response is re-serialized to JSON for SwitchToOther.
      var data = task.Response["state"];
      var json = JsonWriter.Serialize(data);

      ResourceStorage.Instance.ClearCounters();

      // The views are disposed before the model and re-initialized after it, so the model already
      // holds the new location when they are built.
      _dataCenter.LocationView.Dispose();
      _dataCenter.MapView.Dispose();
      _dataCenter.MapModel.Dispose();

      _dataCenter.MapModel.Init(GetLocation(_cellId));

      _dataCenter.MapView.Init(true);
      _dataCenter.LocationView.Init(_dataCenter, _guiManager);

      _logic.SwitchToOther(json);

      GameStateManager.UseServices(task);

      // A cell id takes precedence, so a battle report id given alongside it is ignored.
      if (_cellId != null)
      {
        var cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);

        if (cell.Reward == null)
        {
          _logic.Commands.SetCellBattleReward(_cellId);
        }

        // Mine cells get a mine-level update, and other cells get a level update only when they
        // have a player id.
        if (cell is MineMapItem)
        {
          _logic.Commands.UpdateMineLevel(_cellId);
        }
        else if (!string.IsNullOrEmpty(cell.PlayerId))
        {
          _logic.Commands.UpdateCellLevel(_cellId);
        }
      }
      else if (_battleReportId.HasValue)
      {
        var br = _logic.Data.self.battleReports[_battleReportId.Value];
        if (br.battleReward == null)
        {
          _logic.Commands.SetBattleReportBattleReward(_battleReportId.Value);
        }
      }

      // Complete is raised only after the state switch and any reward or level commands have run.
      if (Complete != null)
        Complete(this);
    }

    private void OnSwitchError(IProcessingTask task)
    {
      _switch.Complete -= OnSwitchComplete;
      // The handlers are detached the same way as on success before the failure is reported.
      _switch.Error    -= OnSwitchError;

      if (Error != null)
        Error(this);
    }

    #endregion
  } // eoc

} // eon
