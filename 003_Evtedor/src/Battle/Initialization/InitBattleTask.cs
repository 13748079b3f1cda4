using System;
using evtedor.battle;
using Evtedor.Initialization;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Starts the battle: the visualizer over the loaded prefabs and effects, the simulation built
    /// from the data provider's defs and init state (it becomes State.instance and reports to the
    /// visualizer), and the player's battle tool recording into a fresh action storage.
    /// </summary>
    public class InitBattleTask : LoadingTask
    {
        private readonly IBattleDataProvider _dataProvider;
        private readonly LoadMapItemPrefabsTask _mapItemsTask;
        private readonly InitBattleEffectManagerTask _effectsTask;

        public InitBattleTask(IBattleDataProvider dataProvider, LoadMapItemPrefabsTask mapItemsTask, InitBattleEffectManagerTask effectsTask)
        {
            _dataProvider = dataProvider;
            _mapItemsTask = mapItemsTask;
            _effectsTask = effectsTask;
        }

        public ActionEntryStorage ActionStorage { get; private set; }
        public BattleTool BattleTool { get; private set; }
        public BattleVisualizer BattleVisualizer { get; private set; }

        public override string ErrorCode
        {
            get { return "IBT"; }
        }

        public override void Start()
        {
            try
            {
                InitState init = _dataProvider.InitState;
                ActionStorage = new ActionEntryStorage();
                BattleTool = new BattleTool(ActionStorage);
                BattleVisualizer = new BattleVisualizer(init.mapId, _mapItemsTask.MapItemPrefabs, _effectsTask.EffectManager);
                new State(_dataProvider.Defs, init, BattleVisualizer);
                BattleVisualizer.Init(BattleTool);
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogException(e);
                OnError(e.Message);
                return;
            }
            OnComplete();
        }
    }
}
