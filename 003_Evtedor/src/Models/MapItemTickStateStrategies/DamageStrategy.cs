/*
 * Tracks a map item's damage state and clears it when the damage runs out. The constructor
 * schedules a tick at the damage end time. OnTick disposes that tick and sends the clear-damage
 * command. Speed-up, clan speed-up, abort and Dispose all only cancel the scheduled tick and never
 * clear the damage. No dialog entries or costs are offered.
 */
using Elravan.Common;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;

namespace Evtedor.Models.MapItemTickStateStrategies
{
	public class DamageStrategy : ITickingStateStrategy
	{
		protected readonly IMapItemModel _model;
		protected readonly ISharedLogic _logic;
		protected readonly ITickScheduler _scheduler;
		protected readonly ITickEvent _tickEvent;

		protected int _duration;

		public DamageStrategy(IMapItemModel model, ISharedLogic logic, ITickScheduler scheduler)
		{
			_model = model;
			_logic = logic;
			_scheduler = scheduler;
			_duration = (int)(_model.DamageState.endTime - _model.DamageState.startTime);
			// The tick is fixed at the end time read here. SetDuration changes the reported times
			// but does not reschedule it.
			_tickEvent = _scheduler.AddAt(_model.DamageState.endTime);
			_tickEvent.Complete += OnTick;
		}

		#region Implementation of ITickingStateInfo

		public StringsEntry SpeedUpEntry
		{
			get { return null; }
		}

		public ButtonEntry ExtraButtonEntry
		{
			get { return null; }
		}

		public StringsEntry AbortEntry
		{
			get { return null; }
		}

		public void SpeedUp()
		{
			StopTimer();
		}
		
		public void SpeedUpClanMapItem(int time)
		{
			StopTimer();
		}

		public void Abort()
		{
			StopTimer();
		}

		public PlayerResources GetSpeedUpCost()
		{
			return null;
		}

		public virtual PlayerResources GetSpeedUpCostByTime(int speedupTime)
		{
			return null;
		}

		public bool Ticking
		{
			get { return true; }
		}

		public void SetDuration(int duration)
		{
			_duration = duration;
		}

		public int GetElapsedTime()
		{
			var currentServerTime = _logic.TimeProvider.GetTime();
			// The variable endTime actually holds the start of the window, endTime minus duration.
			// For example, endTime 20000 and duration 5000 give 15000, so at time 16000 the
			// elapsed time is 1000.
			long endTime = (long)_model.DamageState.endTime - _duration;
			return (int)(currentServerTime - endTime);
		}

		public int GetRemainingTime()
		{
			return (int)(_model.DamageState.endTime - _logic.TimeProvider.GetTime());
		}

		public int GetDuration()
		{
			return _duration;
		}

		#endregion

		#region Implementation of IDisposable

		/// <summary>
		/// Can run more than once on the same tick event, for example from OnTick and then Dispose,
		/// or from SpeedUp and then Dispose.
		/// </summary>
		private void StopTimer()
		{
			_tickEvent.Dispose();
		}

        public void Dispose()
        {
            StopTimer();
        }

		#endregion

		private void OnTick()
		{
			StopTimer();
			_logic.Commands.ClearMapItemDamage(_model.ItemId);
		}
	}
}
