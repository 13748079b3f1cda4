/*
 * Runs one loading step that asks the server, through the processing queue, to switch into a
 * battle, then rebuilds local battle data from the reply. Start sends the request and subscribes
 * to it. Either OnSwitchComplete or OnSwitchError then detaches from it and reports back through
 * Complete or Error. On success the shared logic is reloaded from the reply's state first, then
 * rewards and levels are set for the map cell or the battle report, and only then are Defs and
 * InitState converted. Stop cancels a pending request.
 */
using System;
using Elravan.Common;
using Elravan.Server;
using Evtedor.GlobalMap;
using Evtedor.Initialization;
using evtedor.battle;
using Evtedor.SharedLogic;

namespace Evtedor.Battle.Initialization
{
    public class SwitchToBattleTask : Elravan.Common.ITask<ILoadingTask>, ILoadingTask, IBattleDataProvider
    {
        private readonly DataCenter _dataCenter;
        private readonly ISharedLogic _logic;
        private readonly ProcessingQueue _processingQueue;
        private readonly string _mapId;
        /// <summary>
        /// A null cell id means the battle comes from a battle report; that null selects the report
        /// branch in OnSwitchComplete.
        /// </summary>
        private readonly string _cellId;
        private readonly int _battleReportId;
        /// <summary>
        /// The pending server request, held so Stop and the handlers can detach from it.
        /// </summary>
        private SendSwitchTask _switch;

        public SwitchToBattleTask(DataCenter dataCenter, ISharedLogic logic, ProcessingQueue processingQueue, string mapId, string cellId, int battleReportId)
        {
            _dataCenter = dataCenter;
            _logic = logic;
            _processingQueue = processingQueue;
            _mapId = mapId;
            _cellId = cellId;
            _battleReportId = battleReportId;
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Priority { get; private set; }
        public int Weight { get { return 10; } }

        public float Progress { get { return -1; } }
        public string LoadingText { get { return null; } }

        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "STB"; } }

        public Defs Defs { get; private set; }
        public InitState InitState { get; private set; }

        public string CellId { get { return _cellId; } }

        public int BattleReportId { get { return _battleReportId; } }

        public void Start()
        {
            // A cell battle counts as an NPC battle when its open cell has a non-empty npcMapId;
            // with no cell it never does.
            var isNpcBattle = _cellId != null && !string.IsNullOrEmpty(_logic.Data.self.globalMap.openCells[_cellId].npcMapId);
            _switch = _processingQueue.SendSwitch(_mapId, isNpcBattle);
            _switch.Complete += OnSwitchComplete;
            _switch.Error += OnSwitchError;
        }

        public void Stop()
        {
            if (_switch != null)
            {
                _switch.Complete -= OnSwitchComplete;
                _switch.Error -= OnSwitchError;
                _switch.Stop();
                _switch = null;
            }
        }

        private void OnSwitchComplete(IProcessingTask task)
        {
            // Detaching first keeps the request from calling back into this task again.
            _switch.Complete -= OnSwitchComplete;
            _switch.Error -= OnSwitchError;

            // The reply's "state" object is serialized back to JSON text and handed to the shared
            // logic as its new data.
            _logic.SwitchToOther(JsonFx.Json.JsonWriter.Serialize(task.Response["state"]));

            GameStateManager.UseServices(task);

            if (_cellId != null)
            {
                var openCellInfo = _dataCenter.GlobalMapModel.GetOpenCell(_cellId);
                
                // A reward is assigned only when the cell has none, so an existing reward is kept.
                if(openCellInfo.Reward == null)
                {
                    _logic.Commands.SetCellBattleReward(_cellId);
                }

                // Mine cells get a mine level update; other cells get a cell level update only
                // when a player owns them, meaning PlayerId is non-empty.
                if (openCellInfo is MineMapItem)
                {
                    _logic.Commands.UpdateMineLevel(_cellId);
                }
                else if (!string.IsNullOrEmpty(openCellInfo.PlayerId))
                {
                    _logic.Commands.UpdateCellLevel(_cellId);
                }
            }
            else
            {
                // A report id missing from battleReports is skipped without error.
                if (_logic.Data.self.battleReports.ContainsKey(_battleReportId))
                {
                    if(_logic.Data.self.battleReports[_battleReportId].battleReward == null)
                    {
                        _logic.Commands.SetBattleReportBattleReward(_battleReportId);
                    }
                }
            }

            // Converted after the reward and level commands so the results include their changes.
            Defs = _logic.ConvertDefs();
            InitState = _logic.ConvertState();

            if (Complete != null)
            {
                Complete.Invoke(this);
            }
        }

        private void OnSwitchError(IProcessingTask task)
        {
            _switch.Complete -= OnSwitchComplete;
            _switch.Error -= OnSwitchError;

            if (Error != null)
            {
                Error.Invoke(this);
            }
        }
    }
}
