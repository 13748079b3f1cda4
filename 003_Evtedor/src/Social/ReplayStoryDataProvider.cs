using Elravan.Locale;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Social
{
    /// <summary>
    /// Words the replay story of a battle: a city or key taken, an NPC base or a player's base
    /// attacked. The battle report, when there is one, names the enemy player.
    /// </summary>
    public class ReplayStoryDataProvider
    {
        private readonly ISharedLogic _logic;
        private readonly evtedor.battle.State _state;
        private readonly BattleReport _battleReport;

        public ReplayStoryDataProvider(ISharedLogic logic, evtedor.battle.State state, BattleReport battleReport)
        {
            _logic = logic;
            _state = state;
            _battleReport = battleReport;
        }

        /// <summary>cityName is the city's name as shown.</summary>
        public ReplayStoryData GenerateCityDesc(string cityName)
        {
            return new ReplayStoryData("capture", "city", cityName, Locale.TryGet("open_graph_story_capture_city", cityName), "capture_city");
        }

        /// <summary>keyName is the key's name as shown.</summary>
        public ReplayStoryData GenerateKeyDesc(string keyName)
        {
            return new ReplayStoryData("capture", "key", keyName, Locale.TryGet("open_graph_story_capture_key", keyName), "capture_key");
        }

        /// <summary>
        /// The icon is the battle report icon of the map's cell, or "attack_npc" when the cell
        /// names none.
        /// </summary>
        public ReplayStoryData GenerateNpcDesc()
        {
            string icon = null;
            string cellId = _logic.Queries.GetCellIdByMapId(_state.init.mapId);
            if (cellId != null && _logic.Defs.globalMap.cells.ContainsKey(cellId))
            {
                icon = _logic.Defs.globalMap.cells[cellId].battleReportIcon;
            }
            return new ReplayStoryData("attack", "base", null, Locale.TryGet("open_graph_story_attack_npc"), icon ?? "attack_npc");
        }

        /// <summary>
        /// The enemy is the victim of an attack or the aggressor of a defence; without a battle
        /// report the story names nobody.
        /// </summary>
        public ReplayStoryData GeneratePlayerDesc(bool isAttack)
        {
            string actionName = isAttack ? "attack" : "defend";
            string enemyName = _battleReport == null ? string.Empty : isAttack ? _battleReport.victimName : _battleReport.aggressorName;
            return new ReplayStoryData(actionName, "base", null, Locale.TryGet("open_graph_story_" + actionName, enemyName), actionName);
        }
    }
}
