using System;
using Evtedor.Battle.Initialization;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// The screen over a battle: the battle speed button and the button that selects all squads
    /// at once.
    /// </summary>
    public class ScreenBattle : GuiController
    {
        [SerializeField]
        private Text _speedText = null;

        private BattleTimeManager _timeManager;

        public event Action OnAllSquadsSelectedByGroup;

        public void Init(BattleTool battleTool, BattleTimeManager timeManager, string cellId, int battleReportId)
        {
            _timeManager = timeManager;
            UpdateSpeed();
        }

        public void OnSpeedClicked()
        {
            _timeManager.ChangeSpeed();
            UpdateSpeed();
        }

        public void OnSelectAllSquadsClicked()
        {
            if (OnAllSquadsSelectedByGroup != null)
            {
                OnAllSquadsSelectedByGroup();
            }
        }

        private void UpdateSpeed()
        {
            _speedText.text = "x" + _timeManager.GetCurrentSpeed();
        }
    }
}
