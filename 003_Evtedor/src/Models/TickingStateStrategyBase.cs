/*
 * Base for map item states that run until an end time. Construction schedules a tick event at the
 * state's end time; when it fires, the timer is stopped and the subclass's Tick runs. Elapsed and
 * remaining time are derived from the end time, the stored duration and the shared logic clock.
 * Speed-up and Dispose stop the timer so no tick follows them. Subclasses supply the UI entries,
 * Abort and Tick.
 */
using System;
using Elravan.Common;
using Elravan.SharedLogic;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

#pragma warning disable 67                  // event never used                +++
#pragma warning disable 169                 // never used                      +++
#pragma warning disable 219                 // variable assigned but not used  +++
#pragma warning disable 414                 // field assigned but not used     +++


namespace Evtedor.Models
{
    public abstract class TickingStateStrategyBase : IDisposable, ITickingStateInfo, ITickingStateStrategy
    {
        protected readonly IMapItemModel _model;

        protected readonly ISharedLogic _logic;

        protected readonly DataCenter _dataCenter;

        protected readonly ITickScheduler _scheduler;

        protected ITickEvent _tickEvent;

        /// <summary>
        /// Total length of the state; the start time is taken as the end time minus this value.
        /// </summary>
        protected int _duration;

        public abstract StringsEntry SpeedUpEntry { get; }

        public abstract ButtonEntry ExtraButtonEntry { get; }

        public abstract StringsEntry AbortEntry { get; }

        public abstract void Abort();

        protected TickingStateStrategyBase(IMapItemModel model, ISharedLogic logic,
            DataCenter dataCenter, ITickScheduler scheduler, int duration)
        {
            _duration = duration;
            _model = model;
            _logic = logic;
            _dataCenter = dataCenter;
            _scheduler = scheduler;
            // Because Reinit runs here, a subclass override of GetEndTime is called before the
            // subclass constructor body has run.
            Reinit();
        }

        public virtual long GetEndTime()
        {
            return (long)_model.State.endTime;
        }

        private void Reinit()
        {
            StopTimer();

            // Do not check timers of not own building
            var show = _logic.Clan != null && _logic.Clan.map != null && _logic.Clan.map.clanId == _dataCenter.MapModel.ClanMapId;
            var own = _logic.Data.map.owner == _logic.Data.self.userId;
            if (!show && !own)
                return;

            // The end time is passed in the same units that TimeProvider.GetTime returns.
            _tickEvent = _scheduler.AddAt(GetEndTime());
            _tickEvent.Complete += OnTick;
        }

        public bool Ticking
        {
            get { return true; }
        }

        public void SetDuration(int duration)
        {
            _duration = duration;
        }

        public virtual PlayerResources GetSpeedUpCost()
        {
            return GetSpeedUpCostByTime(GetRemainingTime());
        }

        public virtual PlayerResources GetSpeedUpCostByTime(int speedupTime)
        {
            // The cost depends on the time being skipped and the total state length.
            var costs = _logic.Queries.GetSpeedUpCost(speedupTime, GetTotalStateDuration());
            return PlayerResources.Create(costs);
        }

        public int GetElapsedTime()
        {
            // For example, with end 1000, duration 300 and now 800, the start is 700 and the
            // elapsed time is 100.
            return (int)(_logic.TimeProvider.GetTime() - (GetEndTime() - _duration));
        }

        public int GetRemainingTime()
        {
            // This becomes negative once the end time has passed.
            return (int) (GetEndTime() - _logic.TimeProvider.GetTime());
        }

        public int GetDuration()
        {
            return _duration;
        }

        public virtual void SpeedUp()
        {
            StopTimer();
        }

        public virtual void SpeedUpClanMapItem(int time)
        {
            StopTimer();
        }

        private void StopTimer()
        {
            if (_tickEvent != null)
            {
                _tickEvent.Dispose();
                _tickEvent = null;
            }
        }

        public void Dispose()
        {
            StopTimer();
        }

        private void OnTick()
        {
            // The spent event is disposed and cleared before Tick, so Tick starts with no pending
            // timer.
            StopTimer();
            Tick();
        }

        protected abstract void Tick();

        protected virtual int GetTotalStateDuration()
        {
            // The subclass can override this to base speed-up cost on a length other than the
            // stored duration.
            return GetDuration();
        }
    }
}
