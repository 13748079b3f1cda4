/*
 * Listens for the logic's OfferHeroAdded event and turns each offered hero's chest result into an
 * OpenChestTask. While ScreenMain is available, each task is added to a queue, which is then
 * started.
 */
using System;
using Elravan.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.SharedLogic;
using evtedor.lanvetor.commonTypes;

namespace Evtedor.Models
{
    class OfferHeroWatcher
    {
        private readonly NativeSharedLogic _logic;
        private readonly GuiManager _guiManager;
        private readonly DataCenter _dataCenter;
        private readonly TaskQueue<IBattleEndRewardAnimationTask> _queue = new TaskQueue<IBattleEndRewardAnimationTask>();

        public OfferHeroWatcher(NativeSharedLogic logic, GuiManager guiManager, DataCenter dataCenter)
        {
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            if (logic == null)
            {
                throw new ArgumentNullException("logic");
            }
            _logic = logic;
            // Removing before adding means this handler is attached at most once to the event.
            _logic.OfferHeroAdded -= OnAddedHero;
            _logic.OfferHeroAdded += OnAddedHero;
        }

        private void OnAddedHero(string heroId, lanvetor.evtedor.gameData.OpenChestResult result)
        {
            // Results that arrive while ScreenMain is unavailable are dropped, not kept for later.
            if (_guiManager.TryGet<ScreenMain>() == null)
            {
                return;
            }
            var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
            task.InitShowPackResult(heroId, new[] {result});
            // Start is called after every Add, so each new result sets the queue running.
            _queue.Add(task);
            _queue.Start();
        }
    }
}
