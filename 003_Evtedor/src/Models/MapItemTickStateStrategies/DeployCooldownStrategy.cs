/*
 * Reports the countdown to the end of the clan war's current stage as a deployment cooldown.
 * Remaining time is measured to the war's stage end time. Elapsed time is the duration given at
 * construction minus that remaining time. Ticking is true, but nothing is scheduled and no model
 * is held. The speed-up, abort and entry members throw NotImplementedException, so callers can use
 * only the time queries and GetSpeedUpCost.
 */
using System;
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
    class DeployCooldownStrategy : ITickingStateStrategy
    {
	    private readonly ISharedLogic _logic;
        private int _duration;

        public DeployCooldownStrategy(int duration, ISharedLogic logic)
        {
            _duration = duration;
			_logic = logic;
        }

        #region Implementation of ITickingStateInfo

        public void SpeedUp()
        {
            throw new NotImplementedException();
        }
		
		public void SpeedUpClanMapItem(int time)
		{
			throw new NotImplementedException();
		}

		public void Abort()
        {
            throw new NotImplementedException();
        }

        public bool Ticking
        {
            get { return true; }
        }

        public StringsEntry SpeedUpEntry
        {
            get { throw new NotImplementedException(); }
        }

        public StringsEntry AbortEntry
        {
            get { throw new NotImplementedException(); }
        }

        public ButtonEntry ExtraButtonEntry
        {
            get { throw new NotImplementedException(); }
        }

        public PlayerResources GetSpeedUpCost()
        {
            // Returns a cost built from a null map instead of throwing, unlike the other speed-up
            // members.
            return  PlayerResources.Create(null);
        }

        public PlayerResources GetSpeedUpCostByTime(int speedupTime)
        {
            throw new NotImplementedException();
        }

        public int GetElapsedTime()
        {
            // For example, duration 60000 with the stage ending in 15000 gives 45000. After the
            // stage end, remaining is negative and elapsed exceeds the duration.
            return _duration - GetRemainingTime();
        }

        public int GetRemainingTime()
        {
            // Depends on the clan having a war record with a stage end time.
            return (int)(_logic.Clan.war.stageEndTime - _logic.TimeProvider.GetTime());
        }

        public int GetDuration()
        {
            return _duration;
        }

        public void SetDuration(int duration)
        {
            _duration = duration;
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            
        }

        #endregion
    }
}
