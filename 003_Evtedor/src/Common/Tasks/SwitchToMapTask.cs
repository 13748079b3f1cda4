using Elravan.Server;
using Elravan.Resources;
using JsonFx.Json;
using Evtedor.SharedLogic;
using Evtedor.Initialization;
using Evtedor.Gui;
using Evtedor.GlobalMap;
using lanvetor.evtedor.clanData;

namespace Evtedor.Common.Tasks
{
  /// <summary>
  /// Moves the map model and views to another map: the player's own base or mine (the server's
  /// state taken as our own), another player's base to look at (preview), or a clan carrier
  /// (built from the clan's data, with no room switch).
  /// </summary>
  public class SwitchToMapTask : LoadingTask
  {
    private readonly DataCenter _dataCenter;
    private readonly ISharedLogic _logic;
    private readonly GuiManager _guiManager;
    private readonly ProcessingQueue _processingQueue;

    private readonly string _mapId;
    private readonly string _cellId;
    private readonly int? _battleReportId;
    private readonly bool _preview;

    private readonly ClanDataBase _clanData;
    private readonly string _location;

    private SendSwitchTask _switch;

    public SwitchToMapTask(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, ProcessingQueue processingQueue,
      string mapId, string cellId, int? battleReportId = null, bool preview = false)
    {
      _dataCenter = dataCenter;
      _logic = logic;
      _guiManager = guiManager;
      _processingQueue = processingQueue;

      _mapId = mapId;
      _cellId = cellId;
      _battleReportId = battleReportId;
      _preview = preview;
    }

    /// <summary>
    /// A carrier that isn't the player's own is read-only (shown as a preview). The carrier flag
    /// (own or war enemy) is the caller's; the carrier is built from the clan data either way.
    /// </summary>
    public SwitchToMapTask(DataCenter dataCenter, ISharedLogic logic, GuiManager guiManager, ProcessingQueue processingQueue,
      ClanDataBase clanData, string location, bool readOnly, bool carrier)
    {
      _dataCenter = dataCenter;
      _logic = logic;
      _guiManager = guiManager;
      _processingQueue = processingQueue;

      _clanData = clanData;
      _location = location;
      _preview = readOnly;
    }

    public override int Weight { get { return 10; } }

    public override string ErrorCode { get { return "STM"; } }

    public override void Start()
    {
      if (_clanData != null)
      {
        ResetMap(_location);
        // The carrier's hero places show its clan's heroes, a previewed clan's as well as our own.
        _dataCenter.HeroesModel.InitClan(_clanData);
        _dataCenter.MapModel.InitClanMap(_clanData);
        OnComplete();
        return;
      }
      _switch = _processingQueue.SendSwitch(_mapId, IsCellNpc(_cellId));
      _switch.Complete += OnSwitchComplete;
      _switch.Error += OnSwitchError;
    }

    public override void Stop()
    {
      if (_switch != null)
      {
        _switch.Complete -= OnSwitchComplete;
        _switch.Error -= OnSwitchError;
        _switch.Stop();
        _switch = null;
      }
    }

    private bool IsCellNpc(string cellId)
    {
      return cellId != null && !string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[cellId].npcMapId);
    }

    private string GetLocation(string cellId)
    {
      if (cellId == null)
        return _logic.Data.self.primaryLocation;

      var cellOwner = IsCellNpc(cellId) ? CellOwner.Npc : CellOwner.Player;
      return _logic.Defs.globalMap.cells[cellId].location[cellOwner.ToString().ToLowerInvariant()];
    }

    /// <summary>
    /// Views are disposed before the model they draw from and rebuilt after it, so they follow
    /// the items the new map creates.
    /// </summary>
    private void ResetMap(string location)
    {
      ResourceStorage.Instance.ClearCounters();

      _dataCenter.LocationView.Dispose();
      _dataCenter.MapView.Dispose();
      _dataCenter.MapModel.Dispose();

      _dataCenter.MapModel.Init(location);
      // The views read the state they are made in (a generator's collect button and resource
      // mark): the player's own map, loaded under a loading state, has its views made once the
      // state it is shown in is set, as the start makes them under its state.
      if (!_preview && GameStateManager.GameState.IsLoading)
      {
        GameStateManager.GameStateChanged += OnStateShown;
      }
      else
      {
        _dataCenter.MapView.Init(_preview);
      }
      _dataCenter.LocationView.Init(_dataCenter, _guiManager);
    }

    private void OnStateShown(GameState state)
    {
      GameStateManager.GameStateChanged -= OnStateShown;
      _dataCenter.MapView.Init(_preview, true);
    }

    private void OnSwitchComplete(IProcessingTask task)
    {
      _switch.Complete -= OnSwitchComplete;
      _switch.Error -= OnSwitchError;
      _switch = null;

      string json = JsonWriter.Serialize(task.Response["state"]);

      // The location reads the player's own open cells, so it is found before the switch.
      ResetMap(GetLocation(_cellId));

      if (_preview)
      {
        _logic.SwitchToOther(json);
      }
      else
      {
        _logic.SwitchToSelf(json);
      }

      GameStateManager.UseServices(task);

      if (_preview && _cellId != null)
      {
        var cell = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
        if (cell.Reward == null)
        {
          _logic.Commands.SetCellBattleReward(_cellId);
        }
        if (cell is MineMapItem)
        {
          _logic.Commands.UpdateMineLevel(_cellId);
        }
        else if (!string.IsNullOrEmpty(cell.PlayerId))
        {
          _logic.Commands.UpdateCellLevel(_cellId);
        }
      }
      else if (_preview && _battleReportId.HasValue)
      {
        var report = _logic.Data.self.battleReports[_battleReportId.Value];
        if (report.battleReward == null)
        {
          _logic.Commands.SetBattleReportBattleReward(_battleReportId.Value);
        }
      }

      OnComplete();
    }

    private void OnSwitchError(IProcessingTask task)
    {
      _switch.Complete -= OnSwitchComplete;
      _switch.Error -= OnSwitchError;
      _switch = null;
      OnError("Switch to map " + _mapId + " failed");
    }
  }
}
