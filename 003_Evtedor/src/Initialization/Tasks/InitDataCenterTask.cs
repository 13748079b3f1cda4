using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
    /// <summary>
    /// Builds the client's models and views over the shared logic, then sets the player's state
    /// that they follow (after the tutorial battle, when one plays first).
    /// </summary>
    public class InitDataCenterTask : LoadingTask
    {
        private readonly InitSharedLogicTask _logicTask;
        private readonly GuiManager _guiManager;
        private readonly GameObject _globalMap;
        private readonly GetWorldTask _worldTask;

        public InitDataCenterTask(InitSharedLogicTask logicTask, GuiManager guiManager, GameObject globalMap, GetWorldTask worldTask)
        {
            _logicTask = logicTask;
            _worldTask = worldTask;
            _guiManager = guiManager;
            _globalMap = globalMap;
        }

        public DataCenter DataCenter { get; private set; }

        public override string ErrorCode
        {
            get { return "DATA"; }
        }

        public override void Start()
        {
            DataCenter = new DataCenter(_logicTask.Logic, _guiManager, _globalMap);
            if (!_worldTask.TutorialBattle)
            {
                _logicTask.InitState();
            }
            OnComplete();
        }
    }
}
