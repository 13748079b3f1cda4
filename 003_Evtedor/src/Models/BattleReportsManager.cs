/*
 * Watches the player's battle-report collection from shared logic and moves its handler to each
 * replacement collection. It raises WarEndReportReceived as clan-war end reports arrive. New
 * reports are counted by comparing each report's time with a per-user timestamp in PlayerPrefs.
 * MarkReportsAsViewed raises that timestamp to the newest report and sends a shared-logic command
 * naming the report types seen. Clan reports are picked out by a fixed list of type strings.
 */
namespace Evtedor.Models
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using elravan.clientapi;

    using Evtedor.SharedLogic;

    using lanvetor.evtedor.gameData;

    using UnityEngine;

    /// <summary>
    /// The player's battle reports, their own and their clan war's. A report is new until the
    /// player opens the reports: the time of the newest report seen then is kept in PlayerPrefs for
    /// the player, and the shared logic marks the reports viewed. WarEndReportReceived tells of a
    /// clan war's end report arriving.
    /// </summary>
    public class BattleReportsManager
    {
        /// <summary>
        /// These type strings both filter clan reports and are passed to removal, so a clan report
        /// type missing here is neither listed nor removed.
        /// </summary>
        private static readonly string[] ClanReportTypes = { "clanWarBegin", "clanWarBattleCarrier", "clanWarBattleBase", "clanWarEnd" };

        /// <summary>
        /// Prefix of the PlayerPrefs key; the user id is appended so each player on a device keeps
        /// their own viewed time.
        /// </summary>
        private const string VIEWED_TIME_KEY = "battle_reports_viewed_time_";

        private readonly ISharedLogic _logic;
        /// <summary>
        /// Current collection, replaced wholesale by OnReportsChanged; it may be null.
        /// </summary>
        private DispatchingDictionary<int, BattleReport, BattleReport> _reports;

        public event Action<BattleReport> WarEndReportReceived;

        public BattleReportsManager(ISharedLogic logic)
        {
            _logic = logic;
            _logic.Data.self.battleReportsChanged += OnReportsChanged;
            // Called once directly so reports present at construction get a handler before any
            // change event.
            OnReportsChanged(_logic.Data.self.battleReports);
        }

        public int NewBattleReportsCount()
        {
            // Read once rather than per report. Only reports strictly later count, so a report at
            // exactly the stored time is not new.
            double viewedTime = ViewedTime;
            return Reports.Count(report => report.time > viewedTime);
        }

        public void MarkReportsAsViewed()
        {
            // Taken as one list so the newest time and the type list come from the same snapshot.
            var reports = Reports.ToList();
            if (reports.Count == 0)
            {
                // With no reports the stored time stays as it was and no command is sent.
                return;
            }
            // The round-trip format "R" with invariant culture lets ViewedTime parse back the
            // exact double in any locale. For example, 1712.5 is stored as 1712.5, never 1712,5.
            PlayerPrefs.SetString(VIEWED_TIME_KEY + _logic.Data.self.userId, reports.Max(report => report.time).ToString("R", CultureInfo.InvariantCulture));
            PlayerPrefs.Save();
            // Each type is sent once, however many reports share it.
            _logic.Commands.MarkReportsAsViewed(reports.Select(report => report.type).Distinct().ToArray());
        }

        public List<BattleReport> GetClanBattleReports()
        {
            return Reports.Where(report => ClanReportTypes.Contains(report.type)).ToList();
        }

        public void RemoveAllClanBattleReports()
        {
            _logic.Commands.RemoveBattleReports(ClanReportTypes);
        }

        private IEnumerable<BattleReport> Reports
        {
            // Null entries are skipped, and a null collection acts as empty.
            get { return _reports != null ? _reports.Values.Where(report => report != null) : Enumerable.Empty<BattleReport>(); }
        }

        private double ViewedTime
        {
            get
            {
                double time;
                // A missing key defaults to "0", and unparsable text also gives 0, so every report
                // with a positive time counts as new.
                return double.TryParse(PlayerPrefs.GetString(VIEWED_TIME_KEY + _logic.Data.self.userId, "0"), NumberStyles.Float, CultureInfo.InvariantCulture, out time) ? time : 0;
            }
        }

        private void OnReportsChanged(DispatchingDictionary<int, BattleReport, BattleReport> reports)
        {
            // The handler is removed from the old collection first so a replaced collection no
            // longer reaches OnReportChanged.
            if (_reports != null)
            {
                _reports.ItemChanged -= OnReportChanged;
            }
            _reports = reports;
            if (_reports != null)
            {
                _reports.ItemChanged += OnReportChanged;
            }
        }

        private void OnReportChanged(int id, BattleReport report)
        {
            // Only non-null reports of type clanWarEnd raise the event, and only when someone
            // listens.
            if (report != null && report.type == "clanWarEnd" && WarEndReportReceived != null)
            {
                WarEndReportReceived(report);
            }
        }
    }
}
