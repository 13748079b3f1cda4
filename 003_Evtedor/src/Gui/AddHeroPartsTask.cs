/*
 * Reward task for the end of a battle that plays the hero parts reward. Start creates an
 * AddHeroPartsManager and hands it the reward and the source id. Once the manager finishes, the
 * task reports itself through Complete.
 */
using System;
using Elravan.Common;
using Evtedor.Fx.Chest;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui
{
    public class AddHeroPartsTask : IBattleEndRewardAnimationTask
    {
        private readonly ISharedLogic _logic;
        private readonly GuiManager _guiManager;
        private readonly DataCenter _dataCenter;
        private readonly AddHeroPartsClientResult _heroParts;
        private readonly string _sourceId;

        public AddHeroPartsTask(ISharedLogic logic, GuiManager guiManager, DataCenter dataCenter, AddHeroPartsClientResult heroParts, string sourceId)
        {
            _logic = logic;
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _heroParts = heroParts;
            _sourceId = sourceId;
        }

        public Action<IBattleEndRewardAnimationTask> Complete { get; set; }
        /// <summary>
        /// This class never raises Error; only Complete is reported.
        /// </summary>
        public Action<IBattleEndRewardAnimationTask> Error { get; set; }
        public int Priority { get { return 0; } }

        public void Start()
        {
            var manager = new AddHeroPartsManager(_logic, _guiManager, _dataCenter);
            manager.Complete += EffectComplete;
            manager.Init(_heroParts, _sourceId);
        }

        private void EffectComplete()
        {
            if (Complete != null)
            {
                Complete(this);
            }
        }

        /// <summary>
        /// Does nothing, so stopping the task leaves a started manager running to its own end.
        /// </summary>
        public void Stop() {}
    }
}
