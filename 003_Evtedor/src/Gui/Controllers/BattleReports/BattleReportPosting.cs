/*
 * Prepares and posts a battle replay story through FacebookOpenGraph. The constructor fixes
 * ExplicitData once. TryPost can be called any number of times and builds a fresh story each time
 * from the stored report.
 */
using Evtedor.SharedLogic;
using Evtedor.Social;
using lanvetor.evtedor.gameData;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.BattleReports
{
    /// <summary>
    /// Shares a battle report's replay as a story. The report's kind (npc, revenge, mine, else a
    /// player battle) gives the reason of the explicit-shown event; the story tells an attack or
    /// a defence, and a failed post is told to the player.
    /// </summary>
    public class BattleReportPosting
    {
        private readonly GuiManager _guiManager;
        private readonly BattleReport _battleReport;
        private readonly bool _isAttack;

        public FacebookOpenGraph.ExplicitData ExplicitData { get; private set; }

        public BattleReportPosting(ISharedLogic sharedLogic, GuiManager guiManager, BattleReport battleReport, bool isNpc, bool isAttack, bool isRevenge, bool isMine)
        {
            _guiManager = guiManager;
            _battleReport = battleReport;
            _isAttack = isAttack;

            // The flags are checked in the order npc, revenge, mine, and the first true one wins:
            // isNpc and isRevenge both true gives npc, and all false leaves player.
            var reason = FacebookOpenGraph.ExplicitData.BattleReasonType.player;
            if (isNpc)
            {
                reason = FacebookOpenGraph.ExplicitData.BattleReasonType.npc;
            }
            else if (isRevenge)
            {
                reason = FacebookOpenGraph.ExplicitData.BattleReasonType.revenge;
            }
            else if (isMine)
            {
                reason = FacebookOpenGraph.ExplicitData.BattleReasonType.mine;
            }
            // Reason is sent as the enum member's name, e.g. "revenge".
            ExplicitData = new FacebookOpenGraph.ExplicitData
            {
                UI = FacebookOpenGraph.ExplicitData.UIType.battle_report,
                Reason = reason.ToString()
            };
        }

        public void TryPost()
        {
            string actionName = _isAttack ? "attack" : "defend";
            // The other side's name: the victim for an attack and the aggressor for a defence.
            string enemyName = _isAttack ? _battleReport.victimName : _battleReport.aggressorName;
            // The localized text key is "open_graph_story_attack" or "open_graph_story_defend",
            // filled with the other side's name. The battle id and the aggressor's name go with it
            // whichever side the player was on.
            FacebookOpenGraph.PostReplayStory(
                actionName,
                "base",
                null,
                Locale.TryGet("open_graph_story_" + actionName, enemyName),
                actionName,
                "default_attack",
                _battleReport.battleId,
                _battleReport.aggressorName,
                ExplicitData,
                null,
                state =>
                {
                    // Only FailedErrorOccured shows an alert; every other state the callback
                    // receives is ignored.
                    if (state == FacebookOpenGraph.PostingState.FailedErrorOccured)
                    {
                        _guiManager.ShowAlert(Locale.TryGet("facebook_post_failed"));
                    }
                });
        }
    }
}
