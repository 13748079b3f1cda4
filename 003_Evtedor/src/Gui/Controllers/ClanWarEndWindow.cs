using Evtedor.Gui.Controllers.BattleReports;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    /// <summary>
    /// Shows the report of a finished clan war: both sides' scores and stats and the resources
    /// won.
    /// </summary>
    public class ClanWarEndWindow : GuiController
    {
        [SerializeField]
        private BattleReportClanWarEnd _report = null;
        [SerializeField]
        private TouchOutsideHandler _touchOutsideHandler = null;

        public void Init(BattleReport report)
        {
            _report.Init(_guiManager, report, _logic, _dataCenter, _touchOutsideHandler, BattleReportCell.CreateInfoMode.PointAtPanel);
        }
    }
}
